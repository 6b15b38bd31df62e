namespace HelpManager
{
    public class HelpEnums
    {
        #region Enumerations

        /// <summary>
        /// Izvršava se automatsko izmjenjivanje stavki između dva frameworka, na primjer Win Forms i WPF
        /// </summary>
        public enum ExchangeValues
        {
            /// <summary>
            /// Jednosmjerno izvršavanje prijenosa podataka
            /// </summary>
            OneWay,

            /// <summary>
            /// Dvosmjerno izvršavanje prijenosa vrijednosti. Combobox1 <=> Combobox2
            /// </summary>
            TwoWays,

            /// <summary>
            /// Izvršava se samo jednom kada se otvori aplikacija
            /// </summary>
            OneWayOnce,

            /// <summary>
            /// Vezan prijenos podataka
            /// </summary>
            Bind
        }

        /// <summary>
        /// Enumeracija baze podataka
        /// </summary>
        public enum DatabaseActions
        {
            /// <summary>
            /// None, basic value
            /// </summary>
            None,

            /// <summary>
            /// Save, pressed button save was pressed
            /// </summary>
            Save,

            /// <summary>
            /// Add, click add button
            /// </summary>
            Add,

            /// <summary>
            /// Update, click update button
            /// </summary>
            Update,

            /// <summary>
            /// Select, podaci se samo pregledavaju
            /// </summary>
            Select,

            /// <summary>
            /// Delete, brisanje stavke
            /// </summary>
            Delete,

            // Druga imena istih stanja koja koriste pozivatelji
            NONE = None, Undefined = None, Unknown = None, NoAction = None, Nothing = None, NothingYetSelected = None, Idle = None, Default = None, NoChange = None,
            SAVE = Save,
            ADD = Add, ADDING = Add, AddNew = Add, Insert = Add, INSERT = Add, Create = Add,
            UPDATE = Update, Edit = Update, EDIT = Update, EDITING = Update,
            ReadSelect = Select, LoadData = Select, View = Select
        }

        #endregion Enumerations
    }
}
