namespace WebApplication1 {
    
    
    public partial class _default {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::WebApplication1.SubsModifier SubsModifier1;
    }
}
