namespace SalesVision.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Office2003Blue")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string LookAndFeel {
            get {
                return ((string)(this["LookAndFeel"]));
            }
            set {
                this["LookAndFeel"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\ProgramData\\GarneTo\\SalesVision" +
            "\\1.2.2\\SalesVisionData.mdb")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string SalesVisionConnectionString {
            get {
                return ((string)(this["SalesVisionConnectionString"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Jpeg")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string ImagesFormat {
            get {
                return ((string)(this["ImagesFormat"]));
            }
            set {
                this["ImagesFormat"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public decimal CustomLabelColumnsCount {
            get {
                return ((decimal)(this["CustomLabelColumnsCount"]));
            }
            set {
                this["CustomLabelColumnsCount"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("37")]
        public decimal CustomLabelHeight {
            get {
                return ((decimal)(this["CustomLabelHeight"]));
            }
            set {
                this["CustomLabelHeight"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal CustomLabelHorizontalDistance {
            get {
                return ((decimal)(this["CustomLabelHorizontalDistance"]));
            }
            set {
                this["CustomLabelHorizontalDistance"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal CustomLabelLeftMargin {
            get {
                return ((decimal)(this["CustomLabelLeftMargin"]));
            }
            set {
                this["CustomLabelLeftMargin"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public decimal CustomLabelLeftPadding {
            get {
                return ((decimal)(this["CustomLabelLeftPadding"]));
            }
            set {
                this["CustomLabelLeftPadding"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public decimal CustomLabelRowsCount {
            get {
                return ((decimal)(this["CustomLabelRowsCount"]));
            }
            set {
                this["CustomLabelRowsCount"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal CustomLabelTopMargin {
            get {
                return ((decimal)(this["CustomLabelTopMargin"]));
            }
            set {
                this["CustomLabelTopMargin"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public decimal CustomLabelTopPadding {
            get {
                return ((decimal)(this["CustomLabelTopPadding"]));
            }
            set {
                this["CustomLabelTopPadding"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal CustomLabelVerticalDistance {
            get {
                return ((decimal)(this["CustomLabelVerticalDistance"]));
            }
            set {
                this["CustomLabelVerticalDistance"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public decimal CustomLabelWidth {
            get {
                return ((decimal)(this["CustomLabelWidth"]));
            }
            set {
                this["CustomLabelWidth"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Zweckform 3474")]
        public string CustomersLabelsReportName {
            get {
                return ((string)(this["CustomersLabelsReportName"]));
            }
            set {
                this["CustomersLabelsReportName"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncludeFatherNameOnCustomersLabels {
            get {
                return ((bool)(this["IncludeFatherNameOnCustomersLabels"]));
            }
            set {
                this["IncludeFatherNameOnCustomersLabels"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintHomeDataOnCustomersLabels {
            get {
                return ((bool)(this["PrintHomeDataOnCustomersLabels"]));
            }
            set {
                this["PrintHomeDataOnCustomersLabels"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 9pt")]
        public global::System.Drawing.Font CustomersLabelsFont {
            get {
                return ((global::System.Drawing.Font)(this["CustomersLabelsFont"]));
            }
            set {
                this["CustomersLabelsFont"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowReceiptsReportMonthlyGroup {
            get {
                return ((bool)(this["ShowReceiptsReportMonthlyGroup"]));
            }
            set {
                this["ShowReceiptsReportMonthlyGroup"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseBccOnEmails {
            get {
                return ((bool)(this["UseBccOnEmails"]));
            }
            set {
                this["UseBccOnEmails"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.23")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public double FPA {
            get {
                return ((double)(this["FPA"]));
            }
            set {
                this["FPA"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool HiddenFileCreated {
            get {
                return ((bool)(this["HiddenFileCreated"]));
            }
            set {
                this["HiddenFileCreated"] = value;
            }
        }
    }
}
