namespace zalviNor.Controls.UserControls
{
    public partial class ToolbarPagePanel
    {
        /// <summary>
        /// Translates the page buttons' texts again.
        /// </summary>
        public void OnLanguageChanged()
        {
            foreach (ModeChoiceButton button in mButtons.Values)
            {
                button.UpdateTexts();
            }
        }
    }
}
