using System.Reflection;
using System.Resources;
using System.Globalization;
using System.ComponentModel;

namespace UpdateAgent.Properties
{
	/// <summary>
	///   Provides access to project resources.
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resMgr;

		private static global::System.Globalization.CultureInfo resCulture;

		internal Resources()
		{
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (ReferenceEquals(resMgr, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UpdateAgent.Properties.Resources", typeof(Resources).Assembly);
					resMgr = temp;
				}
				return resMgr;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture {
			get {
				return resCulture;
			}
			set {
				resCulture = value;
			}
		}
	}
}
