/*
 * Checks a typed email and license key and activates the product when they match. ViewWillAppear
 * labels the window, hides its zoom button and creates the FileWipe helper. ApplyButtonClick later
 * uses that helper to derive the expected key and to record activation. On success the dialog
 * raises HideActButton so a subscriber can react, then closes itself; the OK action instead asks
 * Presentor to dismiss it.
 */
using System;
using Foundation;
using AppKit;
namespace DataWipe
{
    public partial class ActivateLicDlg : AppKit.NSViewController
    {
        AppKit.NSViewController _presentor;

        /// <summary>
        /// Created in ViewWillAppear; if its constructor throws, it stays null, and the Apply
        /// action then fails inside its own catch and only logs.
        /// </summary>
        FileWipe fileWipe;

        public AppKit.NSViewController Presentor
        {
            get { return _presentor; }
            set { _presentor = value; }
        }

        /// <summary>
        /// Public delegate field that a presenter may subscribe to; it is raised only after a
        /// successful activation.
        /// </summary>
        public EventHandler HideActButton;

        public ActivateLicDlg (IntPtr handle) : base (handle)
        {
        }
        
        public override void ViewWillAppear()
        {
            base.ViewWillAppear();

			try
			{
                ProdNameLabelText.StringValue = ConstantsDll.PRODUCTNAMEFORIMAGE1;
                View.Window.StandardWindowButton(NSWindowButton.ZoomButton).Hidden = true;
                // The inner catch gives a FileWipe failure its own log tag, separate from label or
                // window errors.
                try
                {
                    fileWipe = new FileWipe();
                }
                catch (Exception ex)
                {
                    string str = string.Format("{0} exception caught", ex);
                    LogDll.WriteErrorLog(" " + str + " in ALD.VWA001");
                }
			}
			catch(Exception ex)
			{
                string str = string.Format("{0} exception caught", ex);
                LogDll.WriteErrorLog(" " + str + " in ALD.VWA.002");
			}
		}

        internal void RaiseHideActButton()
        {
            // Invoking a null delegate would throw, so with no subscriber nothing happens.
            if (HideActButton != null)
                HideActButton(this, EventArgs.Empty);
        }
        partial void ApplyButtonClick(NSObject sender)
        {
            try
            {
                string email = EmailText.StringValue;
                // Only an empty field is rejected; text made of spaces passes on to the key
                // comparison.
                if(email.Length <= 0)
                {
                    NSAlert alert = new NSAlert()
                    {
                        AlertStyle = NSAlertStyle.Warning,
                        Icon = NSImage.ImageNamed(NSImageName.StatusWarning),
                        InformativeText = "Email id is missing. Please enter Email id",
                        MessageText = "Details Missing"
                    };
                    // RunModal blocks until the user closes the alert, and the dialog then stays
                    // open for correction.
                    alert.RunModal();
                }
                else
                {
                    string lickey = LicText.StringValue;
                    if(lickey.Length <= 0)
                    {
                        NSAlert alert = new NSAlert()
                        {
                            AlertStyle = NSAlertStyle.Warning,
                            Icon = NSImage.ImageNamed(NSImageName.StatusWarning),
                            InformativeText = "License key is missing. Please enter License key.",
                            MessageText = "Details Missing"
                        };
                        alert.RunModal();

                    }
                    else
                    {
                        // Only the typed key is uppercased, so it matches only when
                        // GetEncryptedEmail returns upper-case text; for example a typed "ab-12"
                        // is compared as "AB-12".
                        string licK = lickey.ToUpper();
                        if (fileWipe.GetEncryptedEmail(email, 1) == licK)
                        {
                            // When ActivateLic returns false, no alert is shown and the dialog
                            // stays open.
                            if (fileWipe.ActivateLic(2))
                            {
                                NSAlert alert = new NSAlert()
                                {
                                    AlertStyle = NSAlertStyle.Informational,
                                    InformativeText = "Your product activation is successful.",
                                    MessageText = "Success",
                                    Icon = NSImage.ImageNamed(NSImageName.StatusAvailable)
                                };
                                alert.RunModal();

                                // Subscribers are told after the user closes the success alert and
                                // before this controller dismisses itself.
                                RaiseHideActButton();
                                this.DismissViewController(this);
                            }
                        }
                        else
                        {
                            NSAlert alert = new NSAlert()
                            {
                                AlertStyle = NSAlertStyle.Warning,
                                Icon = NSImage.ImageNamed(NSImageName.StatusWarning),
                                InformativeText = "Wrong Email id or License key. Please enter the correct details.",
                                MessageText = "Wrong Details"
                            };
                            alert.RunModal();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string str = string.Format("{0} exception caught", ex);
                LogDll.WriteErrorLog(" " + str + " in ActivateLicDlg.Apply1");
            }
}
        partial void OKButtonClick(NSObject sender)
        {
            Presentor.DismissViewController(this);
        }
    }
}
