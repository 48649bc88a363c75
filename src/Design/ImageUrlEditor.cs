/*
 * Edits an image URL property at design time by opening the Web Forms URL builder, starting from
 * the current value and the page's document URL. Any exception in this path is swallowed, so a
 * missing host or root designer falls back to the unchanged value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Windows.Forms;

namespace DevExpress.XtraCharts.Design {
#pragma warning disable 1591
    public class ImageUrlEditor : System.Web.UI.Design.ImageUrlEditor {
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object objValue) {
            try {
                IDesignerHost host = (IDesignerHost) provider.GetService(typeof(IDesignerHost));
                WebFormsRootDesigner rootDesigner = host.GetDesigner(host.RootComponent) as WebFormsRootDesigner;
                string documentUrl = rootDesigner.DocumentUrl;
                IWebFormsBuilderUIService builderUIService = (IWebFormsBuilderUIService) provider.GetService(typeof(IWebFormsBuilderUIService));
                if(builderUIService != null) {
                    string url = builderUIService.BuildUrl(null, (string) objValue, documentUrl, Caption, Filter, UrlBuilderOptions.None);
                    if((url != null) && (!string.Equals(url, (string) objValue))) {
                        return url;
                    }
                }
            }
            catch {
            }
            // Reached when the builder service is absent, returns null or the same string, or an
            // exception was caught; the original value is returned unchanged.
            return objValue;
        }
    }
#pragma warning restore 1591
}
