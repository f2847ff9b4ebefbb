/*
 * Holds five public string fields for one user's login, password hash, tax number and two XML
 * keys.
 */
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Szamlazo
{
    public partial class optionsForm : ExtendedForm
    {
        public class NavTechUser
        {
            public string userLogin;
            public string userPasswordHash;
            public string userTaxNumber;
            public string userXmlKey;
            public string userXmlExchangeKey;
        }
    }
}
