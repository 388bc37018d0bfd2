/*
 * Doubles the size and position of every control nested under the given one, recursing
 * depth-first, and sets 18-point Tahoma on labels, tab controls, buttons, combo boxes and data
 * grids; a second call scales by four.
 */
using System.Drawing;
using System.Windows.Forms;


namespace RAPI_EXE
{
	class FormTool
	{ 		
		public static void resize(Control temp)
		{
			foreach(Control c in temp.Controls)
			{
				c.Size = new Size(c.Size.Width * 2,c.Size.Height * 2);
			    c.Left = c.Left * 2; 
			    c.Top = c.Top * 2;
			    
			    if(c is Label || c is TabControl || c is Button || c is  ComboBox ||c is DataGrid)
			    {
			    	
			    	c.Font = new Font("Tahoma",18f,FontStyle.Regular);
			    }
			    
			   if(c.Controls != null) resize(c);
			
			}
		}//public static void resize(Control temp)
	}//class FormTool
}//namespace RAPI_EXE
