using zalviNor.About;
using zalviNor.Converter;

namespace valleDex
{
    public partial class App
    {
        /// <summary>
        /// Shows the About window; About, Settings and Exit are disabled while it is open.
        /// </summary>
        private void Execute_About()
        {
            this.IsShowingModalDialog = true;
            try
            {
                new AboutWindow(ImageConverter.ConvertImage("corpLogo"), Globals.GetInstance().Copyright).ShowDialog();
            }
            finally
            {
                this.IsShowingModalDialog = false;
            }
        }
    }
}
