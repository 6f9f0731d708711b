using System;
using System.Runtime.Serialization;

namespace JalvoVan.ERP.DRH.ServicesWrapper.ServiceVencimentos
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "R_ListaContratos", Namespace = "http://schemas.datacontract.org/2004/07/Reporting.PDF.Templates")]
    public class R_ListaContratos : IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        private int NContratok__BackingFieldField;

        private int NMeck__BackingFieldField;

        private string Nomek__BackingFieldField;

        [System.ComponentModel.Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember(Name = "<NContrato>k__BackingField", IsRequired = true)]
        public int NContratok__BackingField
        {
            get
            {
                return this.NContratok__BackingFieldField;
            }
            set
            {
                if ((this.NContratok__BackingFieldField.Equals(value) != true))
                {
                    this.NContratok__BackingFieldField = value;
                    this.RaisePropertyChanged("NContratok__BackingField");
                }
            }
        }

        [DataMember(Name = "<NMec>k__BackingField", IsRequired = true)]
        public int NMeck__BackingField
        {
            get
            {
                return this.NMeck__BackingFieldField;
            }
            set
            {
                if ((this.NMeck__BackingFieldField.Equals(value) != true))
                {
                    this.NMeck__BackingFieldField = value;
                    this.RaisePropertyChanged("NMeck__BackingField");
                }
            }
        }

        [DataMember(Name = "<Nome>k__BackingField", IsRequired = true)]
        public string Nomek__BackingField
        {
            get
            {
                return this.Nomek__BackingFieldField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Nomek__BackingFieldField, value) != true))
                {
                    this.Nomek__BackingFieldField = value;
                    this.RaisePropertyChanged("Nomek__BackingField");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public R_ListaContratos()
        {
        }
    }
}
