/*
 * On each page load, builds an in-memory DataSet of countries and users, links each user to a
 * country, and binds the Users table to the grid. Page_Load first creates the shared dataset
 * field; LoadCountries and LoadUsers then add their tables to it, and the relation can only be
 * added once both tables exist. When the grid raises its update event, the handler reads the Users
 * table from the event's dataset and writes the counts of added, modified and deleted rows
 * straight into the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Evrerex.Web.Controls.SDXDataGrid;

namespace Evrerex.Web.Controls.Samples {
    public partial class _Default : System.Web.UI.Page {

        /// <summary>
        /// Page_Load assigns this unconditionally, so it is rebuilt on every request, postbacks
        /// included; both Load methods need it to be set before they run.
        /// </summary>
        DataSet dataset;
        protected void Page_Load(object sender, EventArgs e) {
            dataset = new DataSet();
            LoadCountries();
            LoadUsers();
            // createConstraints is false, so no unique key is placed on Countries.ID and no
            // foreign key on Users.Country, and a user whose Country has no match does not throw.
            // Both columns are untyped and therefore strings, so the ints assigned below are
            // stored as text and the relation compares like types; for example, a user Country of
            // 5 matches the country whose ID is 5.
            dataset.Relations.Add("UserCountry", dataset.Tables["Countries"].Columns["ID"], dataset.Tables["Users"].Columns["Country"], false);
            

            SDXGrid1.DataSource = dataset;
            // DataMember selects which table in the DataSet the grid shows.
            SDXGrid1.DataMember = "Users";
            SDXGrid1.DataBind();

        }

        /// <summary>
        /// Adds the Users table and nine sample rows. Only ID and Married are given types; the
        /// other columns default to string, so Age and BirthDate hold text rather than numbers or
        /// date values.
        /// </summary>
        private void LoadUsers() {
            DataTable users = dataset.Tables.Add("Users");
            users.Columns.Add("ID", typeof(int));
            users.Columns.Add("Name");
            users.Columns.Add("Sex");
            users.Columns.Add("Age");
            users.Columns.Add("Married", typeof(bool));
            users.Columns.Add("BirthDate");
            users.Columns.Add("Country");
            users.Columns.Add("Note");

            // NewRow gives the row the table's schema, but the row only joins the table when
            // Rows.Add is called.
            DataRow user = users.NewRow();
            user["ID"] = 1;
            user["Name"] = "Alan Mercer";
            user["Sex"] = "M";
            user["Age"] = "27";
            user["Married"] = true;
            user["BirthDate"] = "22/02/1978";
            // Country holds a Countries.ID value and is the child side of the UserCountry
            // relation.
            user["Country"] = 5;
            users.Rows.Add(user);

            user = users.NewRow();
            user["ID"] = 2;
            user["Name"] = "Derek Holm";
            user["Sex"] = "M";
            user["Age"] = "28";
            user["Married"] = false;
            user["BirthDate"] = "24/04/1979";
            user["Country"] = 5;
            users.Rows.Add(user);

            user = users.NewRow();
            user["ID"] = 4;
            user["Name"] = "Victor Lane";
            user["Sex"] = "M";
            user["Age"] = "28";
            user["Married"] = true;
            user["BirthDate"] = "01/02/1977";
            user["Country"] = 4;
            users.Rows.Add(user);

            user = users.NewRow();
            user["ID"] = 5;
            user["Name"] = "Peter Wills";
            user["Sex"] = "M";
            user["Age"] = "31";
            user["Married"] = true;
            user["BirthDate"] = "12/11/1974";
            user["Country"] = 5;
            users.Rows.Add(user);

            user = users.NewRow();
            user["ID"] = 6;
            user["Name"] = "Lena Froud";
            user["Sex"] = "F";
            user["Age"] = "24";
            user["Married"] = false;
            user["BirthDate"] = "07/02/1981";
            user["Country"] = 5;
            users.Rows.Add(user);

            user = users.NewRow();
            user["ID"] = 7;
            user["Name"] = "Mira Dalton";
            user["Sex"] = "F";
            user["Age"] = "23";
            user["Married"] = false;
            user["BirthDate"] = "22/02/1982";
            user["Country"] = 6;
            users.Rows.Add(user);

            user = users.NewRow();
            user["ID"] = 8;
            user["Name"] = "Helen Marsh";
            user["Sex"] = "F";
            user["Age"] = "27";
            user["Married"] = true;
            user["BirthDate"] = "22/02/1978";
            user["Country"] = 1;
            users.Rows.Add(user);

            user = users.NewRow();
            user["ID"] = 9;
            user["Name"] = "Selin Avar";
            user["Sex"] = "F";
            user["Age"] = "24";
            user["Married"] = false;
            user["BirthDate"] = "22/02/1981";
            user["Country"] = 4;
            users.Rows.Add(user);

            user = users.NewRow();
            user["ID"] = 10;
            user["Name"] = "Omar Ray Keller";
            user["Sex"] = "M";
            user["Age"] = "25";
            user["Married"] = false;
            user["BirthDate"] = "22/02/1980";
            user["Country"] = 3;
            users.Rows.Add(user);

        }

        /// <summary>
        /// Adds the Countries table with seven rows, both of its columns being untyped strings; it
        /// has to run before Page_Load adds the relation.
        /// </summary>
        private void LoadCountries() {
            DataTable countries = dataset.Tables.Add("Countries");
            countries.Columns.Add("ID");
            countries.Columns.Add("Name");


            DataRow country = countries.NewRow();
            // These IDs must equal the Country values set in LoadUsers for rows to relate; IDs 2
            // and 7 have no users pointing at them.
            country["ID"] = 1;
            country["Name"] = "France";
            countries.Rows.Add(country);

            country = countries.NewRow();
            country["ID"] = 2;
            country["Name"] = "Germany";
            countries.Rows.Add(country);

            country = countries.NewRow();
            country["ID"] = 3;
            country["Name"] = "Italy";
            countries.Rows.Add(country);

            country = countries.NewRow();
            country["ID"] = 4;
            country["Name"] = "Turkey";
            countries.Rows.Add(country);

            country = countries.NewRow();
            country["ID"] = 5;
            country["Name"] = "UK";
            countries.Rows.Add(country);

            country = countries.NewRow();
            country["ID"] = 6;
            country["Name"] = "USA";
            countries.Rows.Add(country);

            country = countries.NewRow();
            country["ID"] = 7;
            country["Name"] = "Ireland";
            countries.Rows.Add(country);


        }

        /// <summary>
        /// Handles the grid's update event; the grid supplies e.Dataset, and the rows counted are
        /// those in that dataset's Users table.
        /// </summary>
        public void SDXGrid1_OnUpdate(object sender, OnUpdateEventArgs e) {
            DataTable modifiedUsers = e.Dataset.Tables["Users"];
            SDXGrid1.AcceptChanges();
            // GetChanges returns null when no row is in the given state, so each count is written
            // only when at least one such row exists. For example, two added rows produce "Added
            // Count:2" followed by a newline.
            if (modifiedUsers.GetChanges(DataRowState.Added) != null) HttpContext.Current.Response.Write("Added Count:" + modifiedUsers.GetChanges(DataRowState.Added).Rows.Count.ToString() + Environment.NewLine);
            if (modifiedUsers.GetChanges(DataRowState.Modified) != null) HttpContext.Current.Response.Write("Modified Count:" + modifiedUsers.GetChanges(DataRowState.Modified).Rows.Count.ToString() + Environment.NewLine);
            if (modifiedUsers.GetChanges(DataRowState.Deleted) != null) HttpContext.Current.Response.Write("Deleted Count:" + modifiedUsers.GetChanges(DataRowState.Deleted).Rows.Count.ToString() + Environment.NewLine);

        }   

    }
}
