/*
 * Exposes four named text fields of a native data object as string properties, and each getter and
 * setter passes its field name to Module1.
 */
namespace Sylenix.Utils
{
    /// <summary>
    /// The setting whose directory is missing, its current and default path, and the path the
    /// user selected (used with MissingDirectoryBehavior.CreateFromSelected).
    /// </summary>
    public sealed unsafe partial class MissingDirectoryData
    {
        /// <summary>
        /// With no native object, every property reads as empty and every write is dropped.
        /// </summary>
        private string text(string name) => this.mData == null ? string.Empty : Module1.MissingDirectoryDataText(this.mData, name);

        private void setText(string name, string value)
        {
            // A null value is passed on as an empty string.
            if (this.mData != null)
                Module1.MissingDirectoryDataSetText(this.mData, name, value ?? string.Empty);
        }

        public string PropName
        {
            get => this.text("PropName");
            set => this.setText("PropName", value);
        }

        public string CurrentPath
        {
            get => this.text("CurrentPath");
            set => this.setText("CurrentPath", value);
        }

        public string DefaultPath
        {
            get => this.text("DefaultPath");
            set => this.setText("DefaultPath", value);
        }

        public string SelectedPath
        {
            get => this.text("SelectedPath");
            set => this.setText("SelectedPath", value);
        }
    }
}
