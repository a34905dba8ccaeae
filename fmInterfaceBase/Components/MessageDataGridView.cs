/*
 * Shows messages as rows of an object list view, each row a MessageItem whose SeverityText,
 * ObjectName and Message properties fill the three columns by name. InsertMessage appends one row
 * and counts errors and warnings, while ClearRows empties the list and zeroes both counts. Both
 * rewrite the summary label, which the constructor shows only when asked. Rows added here always
 * carry black as their colour.
 */
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using Color = System.Drawing.Color;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// One row of a message list: severity, text, the object it is about, and the text colour.
    /// </summary>
    public class MessageItem
    {
        public MessageSeverity Severity { get; }
        public string Message { get; }
        public string ObjectName { get; }
        public Color Color { get; }

        public MessageItem(MessageSeverity severity, string message, string objectName, Color color)
        {
            Severity = severity;
            Message = message;
            ObjectName = objectName;
            Color = color;
        }

        public string SeverityText
        {
            get
            {
                // Any severity other than Error or Warning reads as the Info text.
                switch (Severity)
                {
                    case MessageSeverity.Error: return MultiLanguageUtil.TranslateStringID("General_Error", "Error");
                    case MessageSeverity.Warning: return MultiLanguageUtil.TranslateStringID("General_Warning", "Warning");
                    default: return MultiLanguageUtil.TranslateStringID("General_Info", "Info");
                }
            }
        }
    }

    /// <summary>
    /// List of messages (severity, object, text) of the objects a subclass watches.
    /// </summary>
    public class MessageDataGridView : UserControl
    {
        public CustomObjectListView ObjectListView { get; }

        private readonly Label mSummary;
        private int mErrors;
        private int mWarnings;

        /// <summary>
        /// The object column is titled from the "General_Object" id with "Object" as the given
        /// text, and the summary stays hidden.
        /// </summary>
        public MessageDataGridView()
            : this("Object", "General_Object", false)
        {
        }

        /// <summary>
        /// The object column is titled by the header (its string id and text); with the summary
        /// the numbers of errors and warnings are shown under the list.
        /// </summary>
        public MessageDataGridView(string objectHeader, string objectHeaderStringID, bool showSummary)
        {
            ObjectListView = new CustomObjectListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                UseFreeSpaceFilling = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
            };
            // The second argument names the MessageItem property each column reads; nameof keeps
            // these names in step with the properties.
            ObjectListView.Columns.Add(new OLVColumn(MultiLanguageUtil.TranslateStringID("General_Severity", "Severity"), nameof(MessageItem.SeverityText)) { Width = 80 });
            ObjectListView.Columns.Add(new OLVColumn(MultiLanguageUtil.TranslateStringID(objectHeaderStringID, objectHeader), nameof(MessageItem.ObjectName)) { Width = 120 });
            ObjectListView.Columns.Add(new OLVColumn(MultiLanguageUtil.TranslateStringID("General_Message", "Message"), nameof(MessageItem.Message)) { Width = 300 });
            Controls.Add(ObjectListView);
            // Added after the filling list, so the bottom label is docked first and the list takes
            // the remaining room.
            mSummary = new Label { Dock = DockStyle.Bottom, AutoSize = true, Visible = showSummary };
            Controls.Add(mSummary);
            // Fills the label from the start, with both counts at 0, even while it is hidden.
            UpdateSummary();
        }

        public void ClearRows()
        {
            ObjectListView.ClearObjects();
            mErrors = 0;
            mWarnings = 0;
            UpdateSummary();
        }

        public void InsertMessage(MessageSeverity severity, string message, string objectName)
        {
            // Appends a single item; the rows already listed stay.
            ObjectListView.AddObjects(new[] { new MessageItem(severity, message, objectName, Color.Black) });
            // Only Error and Warning are counted. For example, after an Error, a Warning and an
            // Info the label reads "Errors: 1   Warnings: 1".
            if (severity == MessageSeverity.Error)
                mErrors++;
            else if (severity == MessageSeverity.Warning)
                mWarnings++;
            UpdateSummary();
        }

        private void UpdateSummary()
        {
            mSummary.Text = MultiLanguageUtil.TranslateStringID("General_Errors", "Errors") + ": " + mErrors + "   "
                + MultiLanguageUtil.TranslateStringID("General_Warnings", "Warnings") + ": " + mWarnings;
        }
    }
}
