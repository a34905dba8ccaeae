namespace zalviNor.DataBinding
{
    /// <summary>
    /// An item of a CheckableListView: its check box is bound to Checked.
    /// </summary>
    public abstract class CheckableDataItem : NotifyPropertyChangedBase
    {
        private bool mChecked;

        public bool Checked
        {
            get { return mChecked; }
            set
            {
                if (mChecked != value)
                {
                    mChecked = value;
                    NotifyPropertyChanged();
                }
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }
    }
}
