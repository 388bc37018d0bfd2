/*
 * Serializable key-mapping records. VTElem and TNElem each pair a physical key code with a
 * function value. MacroListElem pairs an enabled flag with a macro key code. Each property sets
 * its serialized name explicitly, so renaming a property does not change the stored field names.
 */
namespace MobileDeployment
{
    [System.Runtime.Serialization.DataContract]
    public class VTElem
    {
        [System.Runtime.Serialization.DataMember(Name = "VTPhyKeyCode")]
        public int VTPhyKeyCode 
        {
            get { return mNKey;}
            set { mNKey = value;}
        }
        [System.Runtime.Serialization.DataMember(Name = "VTFunKeyVal")]
        public int VTFunKeyVal 
        {
            get { return mNVal; }
            set { mNVal = value;}
        }

        /// <summary>
        /// Returns a new instance with both ints copied. No state is shared, so changing the copy
        /// leaves the original as it was.
        /// </summary>
        public VTElem Clone()
        {
            return new VTElem()
            {
                VTFunKeyVal = this.VTFunKeyVal,
                VTPhyKeyCode = this.VTPhyKeyCode
            };
        }

        /// <summary>
        /// Private backing fields for the two properties. The serializer reaches them only through
        /// the properties marked DataMember.
        /// </summary>
        private int mNKey;
        private int mNVal;
    }

    [System.Runtime.Serialization.DataContract]
    public class TNElem
    {
        [System.Runtime.Serialization.DataMember(Name = "TNPhyKeyCode")]
        public int TNPhyKeyCode 
        {
            get { return mNKey;}
            set { mNKey = value;}
        }
        [System.Runtime.Serialization.DataMember(Name = "TNFunKeyVal")]
        public int TNFunKeyVal 
        {
            get { return mNVal; }
            set { mNVal = value;}
        }
        
        /// <summary>
        /// Same copy as VTElem.Clone: a new TNElem with both values copied.
        /// </summary>
        public TNElem Clone()
        {
            return new TNElem()
            {
                TNFunKeyVal = this.TNFunKeyVal,
                TNPhyKeyCode = this.TNPhyKeyCode
            };
        }

        private int mNKey;
        private int mNVal;
    }

    [System.Runtime.Serialization.DataContract]
    public class MacroListElem
    {
        [System.Runtime.Serialization.DataMember(Name = "macroKeyEnabled")]
        public int macroKeyEnabled 
        {
            get { return mNKey;}
            set { mNKey = value;}
        }
        [System.Runtime.Serialization.DataMember(Name = "macroKeyCode")]
        public int macroKeyCode 
        {
            get { return mNVal; }
            set { mNVal = value;}
        }

        /// <summary>
        /// In this class mNKey stores macroKeyEnabled and mNVal stores macroKeyCode. Keep this
        /// pairing if the fields are touched.
        /// </summary>
        private int mNKey;
        private int mNVal; 
    }
}
