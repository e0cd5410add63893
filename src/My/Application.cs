/*
 * Starts the Windows Forms program through the Visual Basic application framework. Main hands its
 * arguments to MyProject.Application.Run. The framework then calls OnCreateMainForm to take Form1
 * as the main form, and the run ends when that form closes, as the constructor's options set.
 * MyComputer only derives from the framework's Computer class.
 */
#pragma warning disable 1591

namespace S7Communication.My {
    
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal partial class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase {
        
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.STAThread()]
        internal static void Main(string[] Args) {
            global::S7Communication.My.MyProject.Application.Run(Args);
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public MyApplication() : 
                base(global::Microsoft.VisualBasic.ApplicationServices.AuthenticationMode.Windows) {
            // A second launch of the program runs as its own process instead of handing over to
            // the first.
            this.IsSingleInstance = false;
            this.EnableVisualStyles = true;
            this.SaveMySettingsOnExit = true;
            // Closing Form1 ends Run and so Main, and StartOpensForm1UntilItCloses waits on
            // exactly that.
            this.ShutdownStyle = global::Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses;
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        protected override void OnCreateMainForm() {
            this.MainForm = global::S7Communication.My.MyProject.Forms.Form1;
        }
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal partial class MyComputer : global::Microsoft.VisualBasic.Devices.Computer {
        
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() : 
                base() {
        }
    }
}

#pragma warning restore 1591
