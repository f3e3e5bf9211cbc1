using System;
using System.Diagnostics;
using AppKit;
using Foundation;
namespace DataWipe
{
    public partial class AboutUsDlg : AppKit.NSViewController
    {
        AppKit.NSViewController _presentor;

        public AppKit.NSViewController Presentor
        {
            get { return _presentor; }
            set { _presentor = value; }
        }

        public AboutUsDlg(IntPtr handle) : base(handle)
        {
        }

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();

            // These steps run in order inside one silent catch, so if the window or an outlet is
            // missing, the later labels keep their designer text and nothing is logged.
            try
            {
                ProdNameLabelText.StringValue = ConstantsDll.PRODUCTNAMEFORIMAGE1;
                View.Window.StandardWindowButton(NSWindowButton.ZoomButton).Hidden = true;
                Text1.StringValue = ConstantsDll.ABOUTUS_VERSION;
                Text2.StringValue = ConstantsDll.ABOUTUS_COPYRIGHT;
            }
            catch
            {

            }
        }

        public override void ViewWillDisappear()
        {
            base.ViewWillDisappear();

		}

        partial void AboutBoxURL1(NSObject sender)
        {
            try
            {
                // UseShellExecute makes the system open the address with its default handler
                // instead of trying to run it as a program; a failure is logged, not raised.
                Process.Start(new ProcessStartInfo(ConstantsDll.WEBSITE) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                string str = string.Format("{0} exception caught", ex);
                LogDll.WriteErrorLog(" " + str + " in AUD.001 func");
            }
        }

        partial void AboutBoxURL2(NSObject sender)
        {
            try
            {
                Process.Start(new ProcessStartInfo(ConstantsDll.SUPPORTURL) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                string str = string.Format("{0} exception caught", ex);
                LogDll.WriteErrorLog(" " + str + " in AUD.001 func");
            }
        }

        partial void AboutBoxURL3(NSObject sender)
        {
            try
            {
                Process.Start(new ProcessStartInfo(ConstantsDll.BUYURL) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                string str = string.Format("{0} exception caught", ex);
                LogDll.WriteErrorLog(" " + str + " in AUD.001 func");
            }
        }

        partial void OkButtonClick(NSObject sender)
        {
            Presentor.DismissViewController(this);
        }
    }
}
