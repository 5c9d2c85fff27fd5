/*
 * Runs the login sequence on a background thread: verifies the user with a service-account session
 * and a private user login, fills the supplier list if needed, then logs the user into the chosen
 * catalog and puts that session string in e.Result. The steps run in the order iVerifyUser,
 * iRetriveSupplierList, final ServiceLogin, and after most remote calls CancellationPending is
 * checked and e.Cancel set. The supplier list passed in belongs to the caller and is changed in
 * place. A failed step returns without setting e.Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace propertyManagerUpload
{
    public class loginWorker_c : System.ComponentModel.BackgroundWorker
    {
        /// <summary>
        /// Used only by iVerifyUser for the service-account login into a fixed catalog.
        /// </summary>
        const string m_ccCatalog = "contentcentral";
        const string m_ccServiceUser = "SERVICE_USER_PLACEHOLDER";
        const string m_ccPassword = "SERVICE_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// The caller's own list; iRetriveSupplierList clears and refills it.
        /// </summary>
        System.Collections.Generic.List<supplier_c> m_suppliers;
        /// <summary>
        /// When null, iRetriveSupplierList sets it to the first supplier's name.
        /// </summary>
        string m_catalog;
        string m_username;
        string m_password;

        public loginWorker_c(System.Collections.Generic.List<supplier_c> supplierList, string catalog,
            string username, string password)
        {
            m_suppliers = supplierList;
            m_catalog = catalog;
            m_username = username;
            m_password = password;

            WorkerSupportsCancellation = true;
            // Must be last line of constructor.
            DoWork += new DoWorkEventHandler(iDoLogin);
        }

        private void iDoLogin(object sender, DoWorkEventArgs e)
        {
            // Null means either canceled or rejected; in both cases the work ends with no result.
            string ccLoginSession = iVerifyUser(e);
            if (ccLoginSession == null)
            {
                return;
            }

            if( ! iRetriveSupplierList( ccLoginSession, e ) )
            {
                return;
            }

            using (propertyManagerUpload.ContentWS.ContentWSSoapClient contentWebService
                = App.webServiceManager.createWebService<propertyManagerUpload.ContentWS.ContentWSSoapClient>())
            {
                // Logs into m_catalog, which may have been filled in from the first supplier; the
                // user name is passed again as the fourth argument.
                string loginSession = contentWebService.ServiceLogin(m_catalog,m_username,m_password,m_username,false);
                // Checked only after the remote call returns, since the call itself is not
                // interrupted by cancellation.
                e.Cancel = CancellationPending;
                e.Result = loginSession;
            }

        }

        private string iVerifyUser(DoWorkEventArgs e)
        {
            string ccLoginSession = null;

            using (propertyManagerUpload.ContentWS.ContentWSSoapClient contentWebService
                = App.webServiceManager.createWebService<propertyManagerUpload.ContentWS.ContentWSSoapClient>())
            {
                // This service-account session, made on behalf of m_username, is the one later
                // used to look up the user's suppliers.
                ccLoginSession = contentWebService.ServiceLogin(m_ccCatalog, m_ccServiceUser, m_ccPassword, m_username, false);
            }
            if (CancellationPending)
            {
                e.Cancel = true;
                return null;
            }

            {
                propertyManagerUpload.PrivateWS.UserLoginValues user = null;
                using (propertyManagerUpload.PrivateWS.PrivateWSSoapClient privateWebServices
                    = App.webServiceManager.createWebService<propertyManagerUpload.PrivateWS.PrivateWSSoapClient>())
                {
                    // Checks the user's own password; the as-cast leaves user null if the result
                    // is not a UserLoginValues.
                    user = privateWebServices.UserLogin(m_username, m_password, "", "") as propertyManagerUpload.PrivateWS.UserLoginValues;
                }
                if (CancellationPending)
                {
                    e.Cancel = true;
                    return null;
                }

                // Success requires a non-empty email address; otherwise null is returned without
                // setting e.Cancel, which the caller sees as a failed login.
                if (user != null && user.EmailAddress != null && user.EmailAddress.Length > 0)
                {
                    return ccLoginSession;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <returns>False means canceled or fail.</returns>
        private Boolean iRetriveSupplierList( string loginSession, DoWorkEventArgs e )
        {
            // The lookup is skipped only when a catalog was given and the list already has
            // entries; with a null catalog it always runs.
            if (m_catalog != null && m_suppliers.Count > 0)
            {
                return true;
            }

            // Cleared first so new results do not add to stale entries; on any later failure the
            // list is left empty.
            m_suppliers.Clear();
            int[] supplierIdList;
            string[] catalogList;
            propertyManagerUpload.SupplierWS.eSupplierUserRole[] roles;
            using (propertyManagerUpload.SupplierWS.SupplierWSSoapClient systemService
                = App.webServiceManager.createWebService<propertyManagerUpload.SupplierWS.SupplierWSSoapClient>())
            {
                systemService.GetSuppliersForUser(out catalogList, out supplierIdList, out roles, loginSession, m_username);
            }
            if (CancellationPending)
            {
                e.Cancel = true;
                return false;
            }

            // The two arrays are parallel and must match in length and be non-empty; e.g. 2
            // catalogs with 1 id returns false without setting Cancel.
            if (catalogList == null || supplierIdList == null || catalogList.Length != supplierIdList.Length
                || catalogList.Length == 0 )
            {
                return false;
            }

            for (int i = 0; i < catalogList.Length; i++)
            {
                // Pairs each id with the catalog name at the same index.
                supplier_c supplierObject = new supplier_c(supplierIdList[i], catalogList[i]);
                m_suppliers.Add(supplierObject);
            }
            if (CancellationPending)
            {
                e.Cancel = true;
                return false;
            }

            if (m_catalog == null)
            {
                // The list is non-empty here, so index 0 always exists.
                m_catalog = m_suppliers[0].name;
            }
            return true;
        }
    }
}
