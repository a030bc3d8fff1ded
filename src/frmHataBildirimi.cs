/*
 * Sends the text typed in txtMesaj as a form-encoded POST, tagged iletiadi=HataBildirimi, to a
 * script under the base address from the sitehttps app setting, then closes.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace KelebekSistemi
{
    public partial class frmHataBildirimi : Form
    {
        public frmHataBildirimi()
        {
            InitializeComponent();
        }

        private void btnGonder_Click(object sender, EventArgs e)
        {
            string uri = ConfigurationManager.AppSettings["sitehttps"] + @"/nedmin/netting/pikacu.php";
            WebClient client = new WebClient();
            NameValueCollection parameters = new NameValueCollection();
            parameters["iletiadi"] = "HataBildirimi";
            parameters["mesaj"] = txtMesaj.Text;
            var response = client.UploadValues(uri, "POST", parameters);
            client.Dispose();
            // The reply body is decoded as UTF-8 and shown as it is, with the form's title as the
            // caption.
            MessageBox.Show(Encoding.UTF8.GetString(response), Text);
            Close();
        }
    }
}
