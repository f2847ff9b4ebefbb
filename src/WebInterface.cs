/*
 * Exposes program and licence details, the current user and the business profile to COM clients as
 * plain strings looked up by key. Every value is read from Settings at call time, so it reflects
 * the current state.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using ST = Szamlazo.Settings;

namespace Szamlazo {
    /// <summary>
    /// FullTrust is demanded of callers, and COM visibility lets the class be called from outside
    /// .NET.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class WebInterface {
        /// <summary>
        /// Unknown keys return an empty string; boolean values come back as "True" or "False"
        /// through ToString.
        /// </summary>
        public string GetValue(string key) {
            switch (key) {
                // The version is read from the assembly's metadata rather than stored in Settings.
                case "version": return Assembly.GetExecutingAssembly().GetName().Version.ToString();

                case "serial": return ST.Serial.ToString();
                case "serial_machinecode": return ST.Machine;
                case "serial_expiration": return ST.Serial.ExpirationDate.ToString();
                case "mod_stockcontrol": return ST.Module.StockControl.ToString();

                case "user_id": return ST.User.ID.ToString();
                case "user_ident": return ST.User.Ident;
                case "user_name": return ST.User.Name;
                case "user_isadmin": return ST.User.Admin.ToString();
                case "user_lastlogin": return "TBI";

                case "business_name": return ST.Business.Name;
                case "business_country": return ST.Business.Country;
                case "business_areacode": return ST.Business.Areacode;
                case "business_city": return ST.Business.City;
                case "business_address": return ST.Business.Address;
                case "business_email": return ST.Business.Email;
                case "business_phone": return ST.Business.Phone;
                case "business_fax": return ST.Business.Fax;
                case "business_ban": return ST.Business.BAN;
                case "business_iban": return ST.Business.IBAN;
                case "business_bank": return ST.Business.Bank;
                case "business_swift": return ST.Business.SWIFT;
                case "business_kata": return ST.Business.KATA.ToString();
                case "business_taxnum": return ST.Business.Taxnum;
                case "business_eutaxnum": return ST.Business.Eutaxnum;
                case "business_permnum": return ST.Business.Permnum;
                case "business_taxnum2": return ST.Business.Taxnum2;
                default: return "";
            }
        }
    }
}
