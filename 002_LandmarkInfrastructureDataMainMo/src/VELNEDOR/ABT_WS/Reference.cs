namespace VELNEDOR.ABT_WS {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/gl002JournalIntfInbdApp/gl002JournalIntfInbdPr" +
        "/gl002JournalInbdBp")]
    public class processBODY : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string batch_numberField;
        
        private string je_sourceField;
        
        private string je_categoryField;
        
        private string accounting_dateField;
        
        private int line_numberField;
        
        private decimal debit_amountField;
        
        private decimal credit_amountField;
        
        private string je_descriptionField;
        
        private string fundField;
        
        private string projectField;
        
        private string cost_centerField;

        private string accountField;

        private string barsField;

        private string futureField;

        private string attribute1Field;

        private string attribute2Field;

        private string attribute3Field;

        private string attribute4Field;
        
        public processBODY() {
            debit_amountField = default(decimal);
            credit_amountField = default(decimal);
            futureField = "00000";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string batch_number {
            get {
                return this.batch_numberField;
            }
            set {
                this.batch_numberField = value;
                this.RaisePropertyChanged("batch_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string je_source {
            get {
                return this.je_sourceField;
            }
            set {
                this.je_sourceField = value;
                this.RaisePropertyChanged("je_source");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string je_category {
            get {
                return this.je_categoryField;
            }
            set {
                this.je_categoryField = value;
                this.RaisePropertyChanged("je_category");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string accounting_date {
            get {
                return this.accounting_dateField;
            }
            set {
                this.accounting_dateField = value;
                this.RaisePropertyChanged("accounting_date");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int line_number {
            get {
                return this.line_numberField;
            }
            set {
                this.line_numberField = value;
                this.RaisePropertyChanged("line_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal debit_amount {
            get {
                return this.debit_amountField;
            }
            set {
                this.debit_amountField = value;
                this.RaisePropertyChanged("debit_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal credit_amount {
            get {
                return this.credit_amountField;
            }
            set {
                this.credit_amountField = value;
                this.RaisePropertyChanged("credit_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string je_description {
            get {
                return this.je_descriptionField;
            }
            set {
                this.je_descriptionField = value;
                this.RaisePropertyChanged("je_description");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string fund {
            get {
                return this.fundField;
            }
            set {
                this.fundField = value;
                this.RaisePropertyChanged("fund");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string project {
            get {
                return this.projectField;
            }
            set {
                this.projectField = value;
                this.RaisePropertyChanged("project");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string cost_center {
            get {
                return this.cost_centerField;
            }
            set {
                this.cost_centerField = value;
                this.RaisePropertyChanged("cost_center");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string account {
            get {
                return this.accountField;
            }
            set {
                this.accountField = value;
                this.RaisePropertyChanged("account");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string bars {
            get {
                return this.barsField;
            }
            set {
                this.barsField = value;
                this.RaisePropertyChanged("bars");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string future {
            get {
                return this.futureField;
            }
            set {
                this.futureField = value;
                this.RaisePropertyChanged("future");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string attribute1 {
            get {
                return this.attribute1Field;
            }
            set {
                this.attribute1Field = value;
                this.RaisePropertyChanged("attribute1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string attribute2 {
            get {
                return this.attribute2Field;
            }
            set {
                this.attribute2Field = value;
                this.RaisePropertyChanged("attribute2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string attribute3 {
            get {
                return this.attribute3Field;
            }
            set {
                this.attribute3Field = value;
                this.RaisePropertyChanged("attribute3");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string attribute4 {
            get {
                return this.attribute4Field;
            }
            set {
                this.attribute4Field = value;
                this.RaisePropertyChanged("attribute4");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/gl002JournalIntfInbdApp/gl002JournalIntfInbdPr" +
        "/gl002JournalInbdBp")]
    public class processFOOTER : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string footField;

        public processFOOTER() {
            footField = "";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string foot {
            get {
                return this.footField;
            }
            set {
                this.footField = value;
                this.RaisePropertyChanged("foot");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/gl002JournalIntfInbdApp/gl002JournalIntfInbdPr" +
        "/gl002JournalInbdBp")]
    public class processHEADER : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string headField;
        
        public processHEADER() {
            headField = "";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string head {
            get {
                return this.headField;
            }
            set {
                this.headField = value;
                this.RaisePropertyChanged("head");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
