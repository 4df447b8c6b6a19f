namespace SalesVision.Properties {
    using System;
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SalesVision.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Παρουσιάστηκε ένα μη αναμενόμενο σφάλμα. Η ενέργεια δεν ολοκ....
        /// </summary>
        internal static string GeneralExceptionMessage {
            get {
                return ResourceManager.GetString("GeneralExceptionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Θέλετε σίγουρα να διαγράψετε τα επιλεγμένα στοιχεία;.
        /// </summary>
        internal static string DeleteDataConfirmationMessage {
            get {
                return ResourceManager.GetString("DeleteDataConfirmationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Θέλετε σίγουρα να διαγράψετε τον επιλεγμένο πελάτη;.
        /// </summary>
        internal static string DeleteCustomerConfirmationMessage {
            get {
                return ResourceManager.GetString("DeleteCustomerConfirmationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SalesVisionData.mdb.
        /// </summary>
        internal static string DatabaseFileName {
            get {
                return ResourceManager.GetString("DatabaseFileName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Η βάση δεδομένων δεν βρέθηκε στο φάκελο {0}. Επιλέξτε το φάκ....
        /// </summary>
        internal static string DatabaseNotFoundMessage {
            get {
                return ResourceManager.GetString("DatabaseNotFoundMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Πεδία.
        /// </summary>
        internal static string FieldsText {
            get {
                return ResourceManager.GetString("FieldsText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Περίοδος.
        /// </summary>
        internal static string PeriodText {
            get {
                return ResourceManager.GetString("PeriodText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ο εκτυπωτής δεν είναι έγκυρος..
        /// </summary>
        internal static string InvalidPrinterError {
            get {
                return ResourceManager.GetString("InvalidPrinterError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ο επιλεγμένος εκτυπωτής δεν είναι έγκυρος. Επιλέξτε άλλον εκ....
        /// </summary>
        internal static string InvalidPrinterErrorMessage {
            get {
                return ResourceManager.GetString("InvalidPrinterErrorMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Δεν έχει οριστεί εκτυπωτής. Ορίστε εκτυπωτή από τη Διαμόρφωσ....
        /// </summary>
        internal static string PrinterNotSetErrorMessage {
            get {
                return ResourceManager.GetString("PrinterNotSetErrorMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Δεν υπάρχει εγκατεστημένος εκτυπωτής..
        /// </summary>
        internal static string NoInstalledPrintersMessage {
            get {
                return ResourceManager.GetString("NoInstalledPrintersMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Κανένας από τους επιλεγμένους πελάτες δεν έχει διεύθυνση e-m....
        /// </summary>
        internal static string NoEmailsFoundMessage {
            get {
                return ResourceManager.GetString("NoEmailsFoundMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Εισάγετε πρώτα την περιγραφή του εσόδου..
        /// </summary>
        internal static string NoRevenueDescriptionInsertedMessage {
            get {
                return ResourceManager.GetString("NoRevenueDescriptionInsertedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Θέλετε σίγουρα να επαναφέρετε τις αρχικές ρυθμίσεις των πινά....
        /// </summary>
        internal static string ResetGridSettingsConfirmation {
            get {
                return ResourceManager.GetString("ResetGridSettingsConfirmation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Αποθήκευση δεδομένων....
        /// </summary>
        internal static string SavingDataMessage {
            get {
                return ResourceManager.GetString("SavingDataMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Επιλέξτε πρώτα έναν πελάτη..
        /// </summary>
        internal static string SelectCustomerMessage {
            get {
                return ResourceManager.GetString("SelectCustomerMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Μετά τη μεταφορά η άδεια χρήσης σε αυτόν τον υπολογιστή θα κ....
        /// </summary>
        internal static string TransferLicenseConfirmationMessage {
            get {
                return ResourceManager.GetString("TransferLicenseConfirmationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Η μεταφορά της άδειας χρήσης απέτυχε. Μόνο μια καταχωρημένη ....
        /// </summary>
        internal static string TransferLicenseFailedMessage {
            get {
                return ResourceManager.GetString("TransferLicenseFailedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Έχετε σημειώσει το Registration Number για τον άλλον υπολογι....
        /// </summary>
        internal static string TransferLicenseFormCloseConfirmationMessage {
            get {
                return ResourceManager.GetString("TransferLicenseFormCloseConfirmationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Υπάρχουν αλλαγές που δεν έχουν αποθηκευτεί και θα χαθούν. Θέ....
        /// </summary>
        internal static string UnsavedDataOnRefreshDataMessage {
            get {
                return ResourceManager.GetString("UnsavedDataOnRefreshDataMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Εισάγετε το όνομα της περιόδου..
        /// </summary>
        internal static string PeriodNameRequiredMessage {
            get {
                return ResourceManager.GetString("PeriodNameRequiredMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Υπάρχει ήδη περίοδος με αυτό το όνομα..
        /// </summary>
        internal static string PeriodExistsMessage {
            get {
                return ResourceManager.GetString("PeriodExistsMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Επιλέξτε την περίοδο της επιχείρησης. Κάθε περίοδος έχει μία....
        /// </summary>
        internal static string BusinessPeriodRequiredMessage {
            get {
                return ResourceManager.GetString("BusinessPeriodRequiredMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Εισάγετε την επωνυμία της επιχείρησης..
        /// </summary>
        internal static string BusinessNameRequiredMessage {
            get {
                return ResourceManager.GetString("BusinessNameRequiredMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Εισάγετε το επώνυμο του πελάτη..
        /// </summary>
        internal static string CustomerLastNameRequiredMessage {
            get {
                return ResourceManager.GetString("CustomerLastNameRequiredMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Υπάρχει ήδη πελάτης με αυτό το επώνυμο και όνομα..
        /// </summary>
        internal static string CustomerExistsMessage {
            get {
                return ResourceManager.GetString("CustomerExistsMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Υπάρχει ήδη πελάτης με αυτόν τον κωδικό..
        /// </summary>
        internal static string CustomerCustomIDExistsMessage {
            get {
                return ResourceManager.GetString("CustomerCustomIDExistsMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Εισάγετε τον αριθμό παραστατικού του εξόδου..
        /// </summary>
        internal static string ExpenseDocumentNoRequiredMessage {
            get {
                return ResourceManager.GetString("ExpenseDocumentNoRequiredMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Υπάρχει ήδη έξοδο με αυτόν τον αριθμό παραστατικού..
        /// </summary>
        internal static string ExpenseDocumentNoExistsMessage {
            get {
                return ResourceManager.GetString("ExpenseDocumentNoExistsMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Υπάρχει ήδη απόδειξη με αυτόν τον αύξοντα αριθμό..
        /// </summary>
        internal static string ReceiptSerialNumberExistsMessage {
            get {
                return ResourceManager.GetString("ReceiptSerialNumberExistsMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Η βάση δεδομένων χρησιμοποιείται αυτή τη στιγμή. Δοκιμάστε ξ....
        /// </summary>
        internal static string DatabaseInUseMessage {
            get {
                return ResourceManager.GetString("DatabaseInUseMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Τα τρέχοντα δεδομένα θα αντικατασταθούν από το αντίγραφο ασφ....
        /// </summary>
        internal static string RestoreConfirmationMessage {
            get {
                return ResourceManager.GetString("RestoreConfirmationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Η αρχική ημερομηνία είναι μεταγενέστερη της τελικής..
        /// </summary>
        internal static string FromDateAfterToDateMessage {
            get {
                return ResourceManager.GetString("FromDateAfterToDateMessage", resourceCulture);
            }
        }
    }
}
