/*
 * Serves as the base of the main windows. The constructor builds the model view around a new
 * DomainModel, an ObjectSelection and the scene from CreateScene, wraps that view in a
 * CommandContext, and registers the form as the application form. Model and ObjectSelection are
 * read through that context. Closing runs through OnFormClosing, where the subclass's closing
 * question is asked unless CloseFormImmediately was used. Only when the window may close are all
 * commands ended, the contents closed and the view told it is closing. Dispose removes the
 * registration, if it still points here, and disposes the view.
 */
using System;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Reflection;
using System.Windows.Forms;
using Sylenix.Dental;
using Sylenix.Graphics;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Interaction.WinForms;

namespace fmInterfaceBase
{
    /// <summary>
    /// Base of the programs' main windows: it owns the model, its selection and the model view,
    /// gives the commands their context, registers itself as the application window, and
    /// closes after the subclass's closing question, ending every command first.
    /// </summary>
    public class fmInterfaceBaseForm : Form, IAppWindow
    {
        public static Color MainWindowBackgroundColor { get; } = SystemColors.Control;
        public static Color MainMenuBackgroundColor { get; } = SystemColors.MenuBar;

        protected UIToolBuilder uiToolBuilder = null;
        protected bool mHasBeenDisposed = false;

        private readonly WinFormsOpenGLModelView mModelView;
        private readonly CommandContext mCommandContext;
        private bool mCloseImmediately = false;

        public fmInterfaceBaseForm()
        {
            // CreateScene is virtual and called from this constructor, so an override runs before
            // the subclass's own constructor body has run.
            mModelView = new WinFormsOpenGLModelView(new DomainModel(true), new ObjectSelection(), CreateScene());
            mCommandContext = new CommandContext(mModelView)
            {
                NavigationStack = mModelView.NavigationStack,
                NavigationBinding = new WinFormsNavigationBinding(),
            };

            // Registered as soon as the form is built; Dispose undoes this only if no other form
            // has replaced it.
            Globals.SetApplicationForm(this);
            // The lambdas forward to virtual methods, so subclasses hook Load and Resize by
            // overriding instead of subscribing.
            Load += (s, e) => fmInterfaceBaseForm_Load(s, e);
            Resize += (s, e) => fmInterfaceBaseForm_Resize(s, e);
        }

        /// <summary>
        /// The scene the model view shows; null where no graphics engine creates one.
        /// </summary>
        protected virtual Scene CreateScene()
        {
            return null;
        }

        #region IAppWindow

        public DomainModel Model
        {
            get { return mCommandContext.Model; }
            set { mCommandContext.Model = value; }
        }

        public ObjectSelection ObjectSelection => mCommandContext.Selection;

        public IModelView ModelView => mModelView;

        public CommandContext CommandContext => mCommandContext;

        public CommandContext GetCommandContext()
        {
            return mCommandContext;
        }

        public UIToolBuilder UIToolBuilder => uiToolBuilder;

        /// <summary>
        /// The interface base's assembly, searched for its commands.
        /// </summary>
        public Assembly GetAssembly()
        {
            return typeof(fmInterfaceBaseForm).Assembly;
        }

        public void OnLoad()
        {
            // Runs the subclass's load handler directly, without raising the form's Load event.
            fmInterfaceBaseForm_Load(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            CloseFormImmediately();
        }

        public bool IsHidden()
        {
            return !Visible;
        }

        public bool IsCurrentlyHidden()
        {
            // Unlike IsHidden, a minimized window also counts as hidden here.
            return !Visible || WindowState == FormWindowState.Minimized;
        }

        public void ShowWindow(bool show)
        {
            if (show)
            {
                Show();
                // A minimized window is restored first, so that Activate brings up a visible
                // window.
                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;
                Activate();
            }
            else
            {
                Hide();
            }
        }

        public virtual bool OperationWindowShowing()
        {
            return false;
        }

        public bool CommandExe(Command command)
        {
            return CommandHandler.GetInstance().CommandExe(command);
        }

        public virtual void UpdateUIBuilder()
        {
            uiToolBuilder?.ForceUpdate();
        }

        /// <summary>
        /// Asks the closing question; true when the window may close.
        /// </summary>
        public bool ClosingProcess()
        {
            // True after CloseFormImmediately; otherwise true only when ShowFormClosingDialog
            // returns false, meaning the user did not ask to keep the window open.
            return mCloseImmediately || !ShowFormClosingDialog();
        }

        public void CloseFormImmediately()
        {
            // Set before Close so OnFormClosing skips the closing question. Nothing resets the
            // flag, so every later close is immediate as well.
            mCloseImmediately = true;
            Close();
        }

        public void DoExitMainForm()
        {
            // A plain Close, so the closing question is asked as usual.
            Close();
        }

        #endregion

        #region for subclasses

        protected virtual void fmInterfaceBaseForm_Load(object sender, EventArgs e)
        {
        }

        protected virtual void fmInterfaceBaseForm_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves and closes what the window shows, before it closes.
        /// </summary>
        protected virtual void CloseAllContents()
        {
        }

        /// <summary>
        /// Asks the user before closing; true keeps the window open.
        /// </summary>
        protected virtual bool ShowFormClosingDialog()
        {
            // By default the window is never kept open, so the base form closes without asking.
            return false;
        }

        protected virtual void PreDispose(bool disposing)
        {
        }

        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call runs the FormClosing subscribers first. If one of them cancels, no
            // question is asked and nothing is ended or closed.
            base.OnFormClosing(e);
            if (e.Cancel)
                return;
            if (!ClosingProcess())
            {
                e.Cancel = true;
                return;
            }
            // Commands end before the contents are closed and the view is shut down, so no running
            // command outlives what it works on.
            CommandHandler.GetInstance().EndAllCommands();
            CloseAllContents();
            mModelView.OnClosing();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears the registration only if it still points to this form, so a newer
                // application form stays registered.
                if (Globals.GetApplicationForm() == this)
                    Globals.SetApplicationForm(null);
                mModelView.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
