/*
 * Lists each city and its short message from TableWeather in the grid on every page load, and on a
 * button click sends the selected city and the typed message to the UpdateTableWeather stored
 * procedure. Each handler opens a new connection in the shared field and disposes it before
 * returning.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class _Default : System.Web.UI.Page 
{
    protected DropDownList dropDownList;
    protected TextBox textBox;
    protected Label Label1;
    protected Button button;
    protected GridView gridView;
    protected HtmlForm form1;

    /// <summary>
    /// Each handler replaces this connection, so it holds a disposed connection between handlers.
    /// </summary>
    private SqlConnection connection;

    protected void Page_Load(object sender, EventArgs e)
    {
        connection = new SqlConnection(Configuration.ConnectionString);

        SqlCommand cmd = connection.CreateCommand();
        //bring city and message from database
        cmd.CommandText = "SELECT City,ShortMessage FROM TableWeather";

        try
        {
            connection.Open();

            SqlDataReader rdr = cmd.ExecuteReader();
            // The grid reads straight from the open reader, so DataBind must finish before the
            // reader or connection closes.
            gridView.DataSource = rdr;
            gridView.DataBind();
            rdr.Close();

        }
        finally
        {
            connection.Dispose();
        }
    }

    //button for pass a modified message to database and display it
    protected void button_Click(object sender, EventArgs e)
    {
        connection = new SqlConnection(Configuration.ConnectionString);

        try
        {
            connection.Open();
            SqlCommand cmd = new SqlCommand("UpdateTableWeather", connection);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@city", SqlDbType.VarChar).Value = dropDownList.SelectedItem.Text;
            cmd.Parameters.Add("@shortMessage", SqlDbType.VarChar).Value = textBox.Text;
            cmd.ExecuteNonQuery();
            // Passing true ends the request, but the finally block still disposes the connection,
            // and the reloaded page rebinds the grid with the updated rows.
            Page.Response.Redirect(Page.Request.Url.ToString(), true);
        }
        finally
        {
            connection.Dispose();
        }

    }
}
