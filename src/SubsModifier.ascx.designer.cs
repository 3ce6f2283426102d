namespace WebApplication1 {
    
    
    public partial class SubsModifier {
        
        protected global::System.Web.UI.WebControls.Label lblError;
        
        protected global::System.Web.UI.WebControls.Label lblEnterSubsID;
        
        protected global::System.Web.UI.WebControls.TextBox tbEnterSubsID;
        
        protected global::System.Web.UI.WebControls.Button btGetSubs;
        
        protected global::System.Web.UI.WebControls.Label lblSubsDelDet;
        
        protected global::System.Web.UI.WebControls.Label lblTO;
        
        protected global::System.Web.UI.WebControls.TextBox tbTO;
        
        protected global::System.Web.UI.WebControls.Label lblCC;
        
        protected global::System.Web.UI.WebControls.TextBox tbCC;
        
        protected global::System.Web.UI.WebControls.Label lblBCC;
        
        protected global::System.Web.UI.WebControls.TextBox tbBCC;
        
        protected global::System.Web.UI.WebControls.Label lblReplyTo;
        
        protected global::System.Web.UI.WebControls.TextBox tbReplyTo;
        
        protected global::System.Web.UI.WebControls.Label lblSub;
        
        protected global::System.Web.UI.WebControls.TextBox tbSub;
        
        protected global::System.Web.UI.WebControls.Label lblPriority;
        
        protected global::System.Web.UI.WebControls.TextBox tbPriority;
        
        protected global::System.Web.UI.WebControls.Label lblComment;
        
        protected global::System.Web.UI.WebControls.TextBox tbComment;
        
        protected global::System.Web.UI.WebControls.Label lblDesc;
        
        protected global::System.Web.UI.WebControls.TextBox tbDesc;
        
        protected global::System.Web.UI.WebControls.Label lblSubsSchDet;
        
        protected global::System.Web.UI.WebControls.Label lblSchXML;
        
        protected global::System.Web.UI.HtmlControls.HtmlTextArea tbSchXML;
        
        protected global::System.Web.UI.WebControls.Label lblParDet;
        
        protected global::System.Web.UI.WebControls.PlaceHolder pSubsPar;
        
        protected global::System.Web.UI.WebControls.Button BtUpdSubs;
    }
}
