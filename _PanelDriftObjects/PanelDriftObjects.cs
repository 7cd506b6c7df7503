/*
 * A WinForms user control that works as a small toolbar and direction pad: four toggle icons, four
 * direction icons, an enter icon, a close icon and a button that shows a step value. Toggle state
 * lives in the static fields of Iconos, so every instance of the control shares it. Each toggle
 * click flips one flag, redraws all four images through UpdateIconos, then raises ChangeIconClick.
 * Direction clicks record the key in the static Resu fields before raising KeyPressUser. The enter
 * icon raises KeyPressUser with CE and leaves Resu alone.
 */
namespace _PanelDriftObjects {
    
    
    public partial class PanelDriftObjects : System.Windows.Forms.UserControl {
        
        /// <summary>
        /// Backing delegate for KeyPressUser; it stays null until a handler is added, which is why
        /// the raisers check it first.
        /// </summary>
        private System.EventHandler<MiEventoArgs> KeyPressUserEvent;
        
        private System.EventHandler ChangeTextClickEvent;
        
        private System.EventHandler ChangeIconClickEvent;
        
        /// <summary>
        /// Assigning this field directly does not refresh the button text; only UpdateValue sets
        /// both.
        /// </summary>
        public float ValueInc;
        
        public PanelDriftObjects() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Synchronized accessors lock on this instance. Combine and Remove build a new delegate
        /// each time, and removing a handler that was never added leaves the list unchanged.
        /// </summary>
        public event System.EventHandler<MiEventoArgs> KeyPressUser {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.KeyPressUserEvent = ((System.EventHandler<MiEventoArgs>)(System.Delegate.Combine(this.KeyPressUserEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.KeyPressUserEvent = ((System.EventHandler<MiEventoArgs>)(System.Delegate.Remove(this.KeyPressUserEvent, value)));
            }
        }
        
        /// <summary>
        /// Builds a new MiEventoArgs for each raise, so every handler in one call sees the same key
        /// object.
        /// </summary>
        protected virtual void OnKeyPressUser(KeyActive keyActive) {
            if ((KeyPressUserEvent != null)) {
                KeyPressUserEvent(this, new MiEventoArgs(keyActive));
            }
        }
        
        public event System.EventHandler ChangeTextClick {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ChangeTextClickEvent = ((System.EventHandler)(System.Delegate.Combine(this.ChangeTextClickEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ChangeTextClickEvent = ((System.EventHandler)(System.Delegate.Remove(this.ChangeTextClickEvent, value)));
            }
        }
        
        /// <summary>
        /// Passes the button's own EventArgs on, but with the control rather than the button as
        /// sender.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e) {
            if ((ChangeTextClickEvent != null)) {
                ChangeTextClickEvent(this, e);
            }
        }
        
        /// <summary>
        /// Writes the shared static flags and then redraws only this control; other instances keep
        /// their old images until their own UpdateIconos runs.
        /// </summary>
        public void UpdateIconos(bool MapApp, bool Borde, bool MapJob, bool Patron) {
            Iconos.MapApp = MapApp;
            Iconos.Borde = Borde;
            Iconos.MapJob = MapJob;
            Iconos.Patron = Patron;
            this.UpdateIconos();
        }
        
        /// <summary>
        /// Formats to two decimals in the current culture, e.g. 0.5 gives "0.50 mm" and 12.3456
        /// gives "12.35 mm"; some cultures use a comma as the decimal separator.
        /// </summary>
        public void UpdateValue(float valueInc) {
            this.ValueInc = valueInc;
            this.button1.Text = (this.ValueInc.ToString("0.00") + " mm");
        }
        
        /// <summary>
        /// Chooses the active or inactive bitmap for each box from its flag; note that
        /// pictureBoxLimit follows the Borde flag.
        /// </summary>
        public void UpdateIconos() {
            if (Iconos.MapApp) {
                this.pictureBoxMapApp.Image = IconResources.GetMapAppActiveIcon();
            }
            else {
                this.pictureBoxMapApp.Image = IconResources.GetMapAppInactiveIcon();
            }
            if (Iconos.Borde) {
                this.pictureBoxLimit.Image = IconResources.GetBorderActiveIcon();
            }
            else {
                this.pictureBoxLimit.Image = IconResources.GetBorderInactiveIcon();
            }
            if (Iconos.MapJob) {
                this.pictureBoxMapJob.Image = IconResources.GetMapJobActiveIcon();
            }
            else {
                this.pictureBoxMapJob.Image = IconResources.GetMapJobInactiveIcon();
            }
            if (Iconos.Patron) {
                this.pictureBoxPatron.Image = IconResources.GetPatronActiveIcon();
            }
            else {
                this.pictureBoxPatron.Image = IconResources.GetPatronInactiveIcon();
            }
        }
        
        /// <summary>
        /// Sends EventArgs.Empty, so handlers must read Iconos to learn which toggle changed.
        /// </summary>
        protected virtual void OnChangeIconClick() {
            if ((ChangeIconClickEvent != null)) {
                ChangeIconClickEvent(this, System.EventArgs.Empty);
            }
        }
        
        public event System.EventHandler ChangeIconClick {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ChangeIconClickEvent = ((System.EventHandler)(System.Delegate.Combine(this.ChangeIconClickEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ChangeIconClickEvent = ((System.EventHandler)(System.Delegate.Remove(this.ChangeIconClickEvent, value)));
            }
        }
        
        /// <summary>
        /// The order is flip, redraw, raise, so ChangeIconClick handlers already see the new flag
        /// and image.
        /// </summary>
        private void pictureBoxMapApp_Click(object sender, System.EventArgs e) {
            Iconos.MapApp = !(Iconos.MapApp);
            this.UpdateIconos();
            this.OnChangeIconClick();
        }
        
        private void pictureBoxLimit_Click(object sender, System.EventArgs e) {
            Iconos.Borde = !(Iconos.Borde);
            this.UpdateIconos();
            this.OnChangeIconClick();
        }
        
        private void pictureBoxPatron_Click(object sender, System.EventArgs e) {
            Iconos.Patron = !(Iconos.Patron);
            this.UpdateIconos();
            this.OnChangeIconClick();
        }
        
        private void pictureBoxMapJob_Click(object sender, System.EventArgs e) {
            Iconos.MapJob = !(Iconos.MapJob);
            this.UpdateIconos();
            this.OnChangeIconClick();
        }
        
        /// <summary>
        /// Resu is written before the event, so a handler may read either Resu or the event args;
        /// Active is set to true here and never cleared by this control.
        /// </summary>
        private void pictureBoxUp_Click(object sender, System.EventArgs e) {
            Resu.KeyActive1 = KeyActive.Up;
            Resu.Active = true;
            this.OnKeyPressUser(KeyActive.Up);
        }
        
        private void pictureBoxRight_Click(object sender, System.EventArgs e) {
            Resu.KeyActive1 = KeyActive.Right;
            Resu.Active = true;
            this.OnKeyPressUser(KeyActive.Right);
        }
        
        private void pictureBoxLeft_Click(object sender, System.EventArgs e) {
            Resu.KeyActive1 = KeyActive.Left;
            Resu.Active = true;
            this.OnKeyPressUser(KeyActive.Left);
        }
        
        private void pictureBoxDown_Click(object sender, System.EventArgs e) {
            Resu.KeyActive1 = KeyActive.Down;
            Resu.Active = true;
            this.OnKeyPressUser(KeyActive.Down);
        }
        
        /// <summary>
        /// Only hides the control; it is neither disposed nor announced through any event.
        /// </summary>
        private void pictureBoxClose_Click(object sender, System.EventArgs e) {
            this.Visible = false;
        }
        
        /// <summary>
        /// Resu is not updated here, so Resu.KeyActive1 still holds the last direction key that was
        /// clicked.
        /// </summary>
        private void pictureBoxEnter_Click(object sender, System.EventArgs e) {
            this.OnKeyPressUser(KeyActive.CE);
        }
        
        public class MiEventoArgs : System.EventArgs {
            
            public KeyActive KeyActive1;
            
            public MiEventoArgs(KeyActive keyActive) {
                this.KeyActive1 = keyActive;
            }
        }
        
        /// <summary>
        /// Has only static fields, so its instances carry no data; the flags are shared by every
        /// panel in the process.
        /// </summary>
        public struct Iconos {
            
            public static bool MapApp;
            
            public static bool Borde;
            
            public static bool MapJob;
            
            public static bool Patron;
        }
        
        /// <summary>
        /// Byte-backed, with the four directions 0 to 3 and CE as 4.
        /// </summary>
        public enum KeyActive : byte {
            
            Left = 0,
            
            Up = 1,
            
            Right = 2,
            
            Down = 3,
            
            CE = 4,
        }
        
        /// <summary>
        /// Holds the last direction pressed; only the four direction clicks write it.
        /// </summary>
        public struct Resu {
            
            public static KeyActive KeyActive1;
            
            public static bool Active;
        }
    }
}
