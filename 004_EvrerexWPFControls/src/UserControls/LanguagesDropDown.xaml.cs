/*
 * A WPF user control that exposes a table of languages and a selected language code as dependency
 * properties, both null by default. The constructor loads the XAML and then fills Languages from
 * GetData, a fixed four-row table that pairs a culture code with a display name.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows;
using System.Data;
using System.Data.OleDb;

namespace Evrerex.WPF.Controls.UserControls
{
    /// <summary>
    /// Drop down control for language selection
    /// </summary>
    public partial class LanguagesDropDown : UserControl
    {
        /// <summary>
        /// The languages property
        /// </summary>
        public static readonly DependencyProperty LanguagesProperty =
                  DependencyProperty.Register("Languages", typeof(DataTable), typeof(LanguagesDropDown), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the languages.
        /// </summary>
        /// <value>The languages.</value>
        public DataTable Languages
        {
            get { return (DataTable)GetValue(LanguagesProperty); }
            set { SetValue(LanguagesProperty, value); }
        }

        /// <summary>
        /// The selected language property
        /// </summary>
        public static readonly DependencyProperty SelectedLanguageProperty =
                  DependencyProperty.Register("SelectedLanguage", typeof(string), typeof(LanguagesDropDown), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the selected language.
        /// </summary>
        /// <value>The selected language.</value>
        public string SelectedLanguage
        {
            get { return (string)GetValue(SelectedLanguageProperty); }
            set { SetValue(SelectedLanguageProperty, value); }
        }

        public LanguagesDropDown()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this table is the value Languages holds once
            // construction ends.
            Languages = GetData();
        }

        public DataTable GetData()
        {
            DataTable dataTable = new DataTable("language");
            // Columns added by name only default to the string type, so both the codes and display
            // names are strings.
            dataTable.Columns.Add("code");
            dataTable.Columns.Add("value");
            
            DataRow newRow = dataTable.NewRow();
            // Each row's code is a culture name such as en-GB, and value is the text shown for it.
            newRow["code"] = "en-GB";
            newRow["value"] = "English UK";
            dataTable.Rows.Add(newRow);
            
            DataRow newRow2 = dataTable.NewRow();
            newRow2["code"] = "fr-FR";
            newRow2["value"] = "French";
            dataTable.Rows.Add(newRow2);
            
            DataRow newRow3 = dataTable.NewRow();
            newRow3["code"] = "de-DE";
            newRow3["value"] = "German";
            dataTable.Rows.Add(newRow3);
            
            DataRow newRow4 = dataTable.NewRow();
            newRow4["code"] = "ru-RU";
            newRow4["value"] = "Russian";
            dataTable.Rows.Add(newRow4);

            // The new DataSet holds only this table, so Tables[0] returns the same dataTable, now
            // owned by that DataSet.
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(dataTable);

            return dataSet.Tables[0];
        }
    }
}
