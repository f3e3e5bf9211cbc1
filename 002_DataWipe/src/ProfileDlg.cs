/*
 * Edits three profile text lines. ViewWillAppear copies PROFILE_TEXT1 to PROFILE_TEXT3 from
 * ConstantsDll into the fields and hides the zoom button. OkClick writes the edited text back to
 * those same ConstantsDll members, then asks Presentor to dismiss the dialog.
 */
using System;
using AppKit;
using Foundation;
namespace DataWipe
{
    public partial class ProfileDlg : AppKit.NSViewController
    {
        AppKit.NSViewController _presentor;

        public ProfileDlg (IntPtr handle) : base (handle)
        {
        }

        public AppKit.NSViewController Presentor
        {
            get { return _presentor; }
            set { _presentor = value; }
        }

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();

            try
            {
                ProdNameLabelText.StringValue = ConstantsDll.PRODUCTNAMEFORIMAGE1;
                View.Window.StandardWindowButton(NSWindowButton.ZoomButton).Hidden = true;
                Text1.StringValue = ConstantsDll.PROFILE_TEXT1;
                Text2.StringValue = ConstantsDll.PROFILE_TEXT2;
                Text3.StringValue = ConstantsDll.PROFILE_TEXT3;
            }
            catch
            {

            }
        }

        public override void ViewWillDisappear()
        {
            base.ViewWillDisappear();

		}
        partial void OkClick(NSObject sender)
        {
            // The values are stored before dismissal, so reopening the dialog shows them unless
            // other code changes those members.
            ConstantsDll.PROFILE_TEXT1 = Text1.StringValue;
            ConstantsDll.PROFILE_TEXT2 = Text2.StringValue;
            ConstantsDll.PROFILE_TEXT3 = Text3.StringValue;

            Presentor.DismissViewController(this);
        }
    }
}
