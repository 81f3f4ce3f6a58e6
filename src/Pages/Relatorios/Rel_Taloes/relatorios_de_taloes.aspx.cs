/*
 * Renders a Telerik report from a .trdx definition, filtered by ten string values held in page
 * fields. OnLoad fills each field from the query string, falls back to the session value, and then
 * to a default, before the authentication check runs. Later, OnLoadComplete goes through
 * ___Form1_LoadCompleted into Form1_LoadCompleted. That method points the report's data connection
 * at the configured "gcm" database, adds the fields as report parameters, and hands the source to
 * ReportViewer1. The fields must therefore be set during load before the report step reads them.
 * Report errors show in labError, while errors in OnLoad are swallowed.
 */
namespace zentatro
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Telerik.Reporting;
    

    public class relatorios_de_taloes : System.Web.UI.Page
    {
        /// <summary>
        /// Filter values shared between OnLoad, which writes them, and Form1_LoadCompleted, which
        /// reads them. OnLoad overwrites these empty initializers. pDataINI and pDataFIM get no
        /// default there, so they can end up null.
        /// </summary>
        public string pStatus = "";
        public string pDataINI = "";
        public string pDataFIM = "";
        public string pViatura = "";
        public string pLogradouro = "";
        public string pBairro = "";
        public string pCidade = "";
        public string pNatINI = "";
        public string pNatFIM = "";
        public string pEmpresa = "";

        protected void Form1_LoadCompleted()
        {
            try
            { 
                // Two-level map: the outer key "gcm" holds a map from the report's connection name
                // GV_DS_taloes_relatorio to the actual connection string.
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> replaceConnectionStrings = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
                replaceConnectionStrings.Add("gcm", new System.Collections.Generic.Dictionary<string, string>());
                // Resolves "gcm" through the Databases object stored in Application state. If that
                // entry or setting is missing, the exception lands in the catch below and its
                // message shows in labError.
                replaceConnectionStrings["gcm"].Add("GV_DS_taloes_relatorio", COMPONENTS.Configuration.Settings.GetConnectionString(((COMPONENTS.Databases)System.Web.HttpContext.Current.Application["Databases"])["gcm"]).Connection);
                TelerikReportConnectionStringManager replaceConnectionStringManager = new TelerikReportConnectionStringManager(replaceConnectionStrings);

                // Virtual path, turned into a physical file path by Server.MapPath for the
                // UriReportSource.
                String pReportPath = "~/Pages/Relatorios/rel_taloes_relatorio.trdx";

                // The report source actually used is the one returned by the manager, not the
                // UriReportSource built inline.
                Telerik.Reporting.ReportSource rpt = replaceConnectionStringManager.UpdateReportSource(new Telerik.Reporting.UriReportSource { Uri = Server.MapPath(pReportPath) });

                // pEmpresa is always passed. pStatus is passed only when both pEmpresa and pStatus
                // are non-empty. With OnLoad's defaults of "0" for both, that holds unless OnLoad
                // stopped before setting them.
                rpt.Parameters.Add(new Telerik.Reporting.Parameter("pEmpresa", pEmpresa));
                if (!string.IsNullOrEmpty(pEmpresa))
                {
                    if (!string.IsNullOrEmpty(pStatus))
                        rpt.Parameters.Add(new Telerik.Reporting.Parameter("pStatus", pStatus));
                }
                // Both branches add the same parameter, so pDataINI is passed whatever its value.
                // With no query string or session value, it is passed as null.
                if (!string.IsNullOrEmpty(pDataINI))
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pDataINI", pDataINI));                     
                }
                else {                    
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pDataINI", pDataINI));                      
                }

                // Same as the start date: pDataFIM is passed as is, possibly null, since OnLoad
                // gives it no default.
                if (!string.IsNullOrEmpty(pDataFIM))
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pDataFIM", pDataFIM));                     
                }
                else {                  
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pDataFIM", pDataFIM));                     
                }

                // Same pattern for the remaining filters. By now pViatura, pBairro and pCidade
                // hold "0" when unset, and pLogradouro, pNatINI and pNatFIM hold "" when unset.
                if (!string.IsNullOrEmpty(pViatura))
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pViatura", pViatura));                     
                }
                else {                    
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pViatura", pViatura));                     
                }

                if (!string.IsNullOrEmpty(pLogradouro))
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pLogradouro", pLogradouro));                     
                }
                else {                   
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pLogradouro", pLogradouro));                     
                }

                if (!string.IsNullOrEmpty(pBairro))
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pBairro", pBairro));                     
                }
                else {                    
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pBairro", pBairro));                     
                }

                if (!string.IsNullOrEmpty(pCidade))
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pCidade", pCidade));                     
                }
                else {                    
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pCidade", pCidade));                     
                }

                if (!string.IsNullOrEmpty(pNatINI))
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pNatINI", pNatINI));                     
                }
                else {                    
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pNatINI", pNatINI));                      
                }

                if (!string.IsNullOrEmpty(pNatFIM))
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pNatFIM", pNatFIM));                                       
                }
                else
                {
                    rpt.Parameters.Add(new Telerik.Reporting.Parameter("pNatFIM", pNatFIM));                                        
                }

                // Assigning the source and then calling RefreshReport makes the viewer render with
                // the parameters just added.
                ReportViewer1.ReportSource = rpt;
                ReportViewer1.RefreshReport();
            }
            catch (Exception Ex)
            {
                // Only the message is shown, and the exception is not rethrown, so the page still
                // completes its lifecycle.
                labError.Text = Ex.Message;

            }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // QueryString returns null for a missing key, which sends control to the session
                // fallback below.
                pStatus = System.Web.HttpContext.Current.Request.QueryString["pStatus"];
                // When the session key is also missing, Session returns null and ToString throws.
                // The empty catch swallows that and leaves the value null or empty.
                try
                {
                    //Recupera valor: pStatus
                    if (String.IsNullOrEmpty(this.pStatus))
                        pStatus = System.Web.HttpContext.Current.Session["pStatus"].ToString();
                }
                catch
                {

                }
                // Default for an unset status. For example, "?pStatus=" with no session value
                // gives "" here, which becomes "0".
                if (String.IsNullOrEmpty(this.pStatus))
                    pStatus = "0";

                // Unlike most filters, the start date gets no default after the fallback, so it
                // stays null when both sources lack it.
                pDataINI = System.Web.HttpContext.Current.Request.QueryString["pDataINI"];
                try
                {
                    //Recupera valor: pDataINI
                    if (String.IsNullOrEmpty(this.pDataINI))
                        pDataINI = System.Web.HttpContext.Current.Session["pDataINI"].ToString();
                }
                catch
                {

                }

                /*
                 * DATA FINAL
                 * 
                 */
                pDataFIM = System.Web.HttpContext.Current.Request.QueryString["pDataFIM"];
                try
                {
                    //Recupera valor: pDataFIM
                    if (String.IsNullOrEmpty(this.pDataFIM))
                        pDataFIM = System.Web.HttpContext.Current.Session["pDataFIM"].ToString();
                }
                catch
                {

                }


                pViatura = System.Web.HttpContext.Current.Request.QueryString["pViatura"];
                try
                {
                    //Recupera valor: pViatura
                    if (String.IsNullOrEmpty(this.pViatura))
                        pViatura = System.Web.HttpContext.Current.Session["pViatura"].ToString();
                }
                catch
                {

                }
                // With no query or session value, pViatura becomes "0".
                if (String.IsNullOrEmpty(this.pViatura))
                    pViatura = "0";

                pLogradouro = System.Web.HttpContext.Current.Request.QueryString["pLogradouro"];
                try
                {
                    //Recupera valor: pLogradouro
                    if (String.IsNullOrEmpty(this.pLogradouro))
                        pLogradouro = System.Web.HttpContext.Current.Session["pLogradouro"].ToString();
                }
                catch
                {

                }
                // Turns a null left by the failed fallbacks into "", so the report receives an
                // empty string rather than null.
                if (String.IsNullOrEmpty(this.pLogradouro))
                    pLogradouro = "";

                pBairro = System.Web.HttpContext.Current.Request.QueryString["pBairro"];
                try
                {
                    if (String.IsNullOrEmpty(this.pBairro))
                        pBairro = System.Web.HttpContext.Current.Session["pBairro"].ToString();
                }
                catch
                {
                }
                // With no query or session value, pBairro becomes "0".
                if (String.IsNullOrEmpty(this.pBairro))
                    pBairro = "0";

                pCidade = System.Web.HttpContext.Current.Request.QueryString["pCidade"];
                try
                {
                    //Recupera valor: pCidade
                    if (String.IsNullOrEmpty(this.pCidade))
                        pCidade = System.Web.HttpContext.Current.Session["pCidade"].ToString();
                }
                catch
                {

                }
                // With no query or session value, pCidade becomes "0".
                if (String.IsNullOrEmpty(this.pCidade))
                    pCidade = "0";

                pNatINI = System.Web.HttpContext.Current.Request.QueryString["pNatINI"];
                try
                {
                    //Recupera valor::pNatINI
                    if (String.IsNullOrEmpty(this.pNatINI))
                        pNatINI = System.Web.HttpContext.Current.Session["pNatINI"].ToString();
                }
                catch
                {

                }
                // Turns a null left by the failed fallbacks into "".
                if (String.IsNullOrEmpty(this.pNatINI))
                    pNatINI = "";

                pNatFIM = System.Web.HttpContext.Current.Request.QueryString["pNatFIM"];
                try
                {
                    //Recupera valor: pNatFIM
                    if (String.IsNullOrEmpty(this.pNatFIM))
                        pNatFIM = System.Web.HttpContext.Current.Session["pNatFIM"].ToString();
                }
                catch
                {

                }
                // Turns a null left by the failed fallbacks into "".
                if (String.IsNullOrEmpty(this.pNatFIM))
                    pNatFIM = "";

                // pEmpresa gates whether pStatus reaches the report. Its "0" default keeps it
                // non-empty, so pStatus is passed.
                pEmpresa = System.Web.HttpContext.Current.Request.QueryString["pEmpresa"];
                try
                {
                    //Recupera valor: pEmpresa
                    if (String.IsNullOrEmpty(this.pEmpresa))
                        pEmpresa = System.Web.HttpContext.Current.Session["pEmpresa"].ToString();
                }
                catch
                {

                }
                if (String.IsNullOrEmpty(this.pEmpresa))
                    pEmpresa = "0";

                // Runs only after every filter has been read. Any exception here is swallowed by
                // the outer catch of OnLoad.
                Utility.CheckAuthentication(this, true);

                // Calls ShowFormulas, whose body is empty, so this step has no visible effect.
                InitializePageContent();
                // Don't delete this line!
                Page.ClientScript.GetPostBackEventReference(new PostBackOptions(this));
            }
            catch (Exception caught)
            {

            }
        }
        #region Formulas
        public void ShowFormulas()
        {
        }
        #endregion

        #region Helpers

        private void InitializePageContent()
        {
            ShowFormulas();
        }
        #endregion

        /// <summary>
        /// Called from OnLoadComplete, so the report is built only after OnLoad has assigned every
        /// filter field.
        /// </summary>
        protected void ___Form1_LoadCompleted()
        {
            System.Boolean error = true;
            try
            {
                Form1_LoadCompleted();
            }
            catch (System.Exception caught)
            {
                error = false;

            }


        }
        /// <summary>
        /// ASP.NET calls this before load, so the thread culture is in place before values are read
        /// and the report is built.
        /// </summary>
        protected override void InitializeCulture()
        {
            Utility.SetThreadCulture();
        }
        #region Auto-generated Members
        protected System.Web.UI.ScriptManager MainScriptManager;
        /// <summary>
        /// The viewer that displays the report built in Form1_LoadCompleted.
        /// </summary>
        protected Telerik.ReportViewer.WebForms.ReportViewer ReportViewer1;
        protected Telerik.Web.UI.RadCodeBlock RCBHtmlCodeControl1;
        /// <summary>
        /// Receives the message of any exception raised while building the report.
        /// </summary>
        protected System.Web.UI.WebControls.Label labError;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Builds the report before base.OnLoadComplete, so LoadComplete subscribers run after the
        /// viewer already has its source.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e)
        {
            this.___Form1_LoadCompleted();
            base.OnLoadComplete(e);
        }

        /// <summary>
        /// Typed access to the request's profile through a cast of Context.Profile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Typed access to the running application instance through a cast of
        /// Context.ApplicationInstance.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion
    }
}
