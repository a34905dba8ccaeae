using Sylenix.DentalDB;
using draviLio.Serialization;
using Sylenix.Utils;
using zalviNor.Commands;
using zalviNor.Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;

namespace melreLor.Controls
{
   /// <summary>
   /// Represents single item for installed or available databases.
   /// </summary>
   [DebuggerDisplay("{Title}")]
   public sealed class ComponentTreeItem : INotifyPropertyChanged
   {
      #region Constant fields

      /// <summary>
      /// Placeholder shown for Title, Description and VersionDescription when neither a local nor a
      /// remote component supplies a value.
      /// </summary>
      private const string UndefinedString = "-";

      #endregion // Constant fields

      #region Private fields

      private List<ContentItem> mContent;
      /// <summary>
      /// Upper bound on the lines Content builds, counting headlines and the "..." marker.
      /// </summary>
      private const int MaxContentLines = 30;
      private DatabaseComponent mDatabaseComponent;

      private bool mIsCheckedInInstalled;
      private bool mIsSelectedInInstalled;
      private bool mIsExpandedInInstalled;
      private bool mIsCheckedInNotInstalled;
      private bool mIsSelectedInNotInstalled;
      private bool mIsExpandedInNotInstalled; 
      private SerializableComponent mSerializableComponent;
      private bool mIsVisibleInNotInstalled = true;
      #endregion // Private fields

      #region Constructor

      /// <summary>
      /// Builds the whole installed subtree at once. Each child constructor queries the database
      /// component set again for its own children, so every node costs one full GetAll. A null
      /// component gets no children.
      /// </summary>
      public ComponentTreeItem(DatabaseComponent databaseComponent)
      {
         this.Requires = new HashSet<ComponentTreeItem>();
         this.EnabledBy = new HashSet<ComponentTreeItem>();
         this.Children = new ObservableCollection<ComponentTreeItem>();

         mDatabaseComponent = databaseComponent;

         if (mDatabaseComponent != null)
         {
            // The null-conditional chain makes components without a parent fail the match instead
            // of throwing.
            foreach(DatabaseComponent component in new DatabaseComponentSet().GetAll().Where(c => c?.Parent?.ID == this.mDatabaseComponent.ID))
            {
               this.Children.Add(new ComponentTreeItem(component));
            }
         }

         // Both constructors go through Init, so the toggle commands are never null for bindings.
         this.Init();
      }

      public HashSet<ComponentTreeItem> Requires { get; } = new HashSet<ComponentTreeItem>();

      public HashSet<ComponentTreeItem> EnabledBy { get; } = new HashSet<ComponentTreeItem>();
      
      public ObservableCollection<ComponentTreeItem> Children { get; } = new ObservableCollection<ComponentTreeItem>();

      /// <summary>
      /// Remote-only items start without children. Children are attached later through
      /// AddNewTreeItem.
      /// </summary>
      public ComponentTreeItem(SerializableComponent serializableComponent)
      {
         mSerializableComponent = serializableComponent;
         this.Init();
      }

      private void Init()
      {
         this.ToggleIsCheckedInInstalledCommand = new RelayCommand(this.Execute_ToggleIsCheckedInInstalledCommand);
         this.ToggleIsCheckedInNotInstalledCommand = new RelayCommand(this.Execute_ToggleIsCheckedInNotInstalledCommand);
      }

      #endregion // Constructor

      #region Command: ToggleIsCheckedInInstalled

      /// <summary>
      /// Gets/sets a field value with the <see cref="RelayCommand"/> to Toggle IsChecked in Installed.
      /// </summary>
      public RelayCommand ToggleIsCheckedInInstalledCommand { get; set; }

      /// <summary>
      /// Method to invoke when the ToggleIsCheckedInInstalledCommand command is executed.
      /// </summary>
      private void Execute_ToggleIsCheckedInInstalledCommand()
      {
         this.IsCheckedInInstalled = !this.IsCheckedInInstalled;
      }

      #endregion // Command: ToggleIsCheckedInInstalled

      #region Command: ToggleIsCheckedInNotInstalled

      /// <summary>
      /// Gets/sets a field value with the <see cref="RelayCommand"/> to Toggle IsChecked in Not Installed.
      /// </summary>
      public RelayCommand ToggleIsCheckedInNotInstalledCommand { get; set; }

      /// <summary>
      /// Method to invoke when the ToggleIsCheckedInNotInstalledCommand command is executed.
      /// </summary>
      private void Execute_ToggleIsCheckedInNotInstalledCommand()
      {
         this.IsCheckedInNotInstalled = !this.IsCheckedInNotInstalled;
      }

      #endregion // Command: ToggleIsCheckedInNotInstalled
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// An empty name is dropped, so the "all properties changed" notification is never raised
      /// from here.
      /// </summary>
      void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
      {
         bool propertyNameMissing = (string.IsNullOrEmpty(propertyName));

         if (propertyNameMissing)
         {
            return;
         }

         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }

      public bool CanBeSelected => true;

      /// <summary>
      /// Lines content for the selected complement.
      /// </summary>
      public List<ContentItem> Content
      {
         // Built once and cached. Only assigning SerializableComponent clears the cache.
         get
         {
            if (mContent == null)
            {
               mContent = new List<ContentItem>();

               if (HasContent)
               {
                  // When content comes only from the local component, HasContent can be true while
                  // this list stays empty.
                  if (SerializableComponent != null)
                  {
                     int lineCount = 0;

                     foreach (Category category in SerializableComponent.Content)
                     {
                        bool limitReached = lineCount == MaxContentLines;
                        if (limitReached)
                        {
                           mContent[--lineCount].DisplayText = "...";
                           mContent[lineCount].IsHeadline = true;
                           break;
                        }

                        this.mContent.Add(new ContentItem
                        {
                           DisplayText = $"{category.Name} ({category.Items.Count})", IsHeadline = true
                        });
                        lineCount++;

                        foreach (string item in category.Items)
                        {
                           limitReached = lineCount == MaxContentLines;
                           if (limitReached)
                           {
                              // Leaves only the inner loop. The next category's check then turns
                              // the last line into the marker.
                              break;
                           }

                           this.mContent.Add(new ContentItem
                           {
                              DisplayText = item
                           });
                           lineCount++;
                        }
                     }
                  }
               }
               else
               {
                  // Produces exactly one non-headline line, "(no content)" or its translation.
                  string noContentTranslated = MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_NoContent", "no content");
                  this.mContent.Add(new ContentItem
                  {
                     DisplayText = "(" + noContentTranslated + ")",
                     IsHeadline = false
                  });
               }
            }
            return mContent;
         }
      }

      /// <summary>
      /// Gets or sets the database component of the current tree item is installed.
      /// </summary>
      /// <value>
      /// The database component yielded from the local dentaldb.
      /// </value>
      public DatabaseComponent DatabaseComponent
      {
         get => this.mDatabaseComponent;
         set
         {
            if (this.mDatabaseComponent != value)
            {
               this.mDatabaseComponent = value;
               this.NotifyPropertyChanged();

               // When both sources are null afterwards, only DatabaseComponent itself is announced
               // and the dependent values are not re-notified.
               if (this.mDatabaseComponent != null || this.mSerializableComponent != null)
               {
                  this.NotifyPropertyChanged(nameof(this.Description));
                  this.NotifyPropertyChanged(nameof(this.DownloadPathUrl));
                  this.NotifyPropertyChanged(nameof(this.HasContent));
                  this.NotifyPropertyChanged(nameof(this.Id));
                  this.NotifyPropertyChanged(nameof(this.IsInstalled));
                  this.NotifyPropertyChanged(nameof(this.LocalVersion));
                  this.NotifyPropertyChanged(nameof(this.IsUpdateAvailable));
                  this.NotifyPropertyChanged(nameof(this.VersionText));
                  this.NotifyPropertyChanged(nameof(this.Title));
                  this.NotifyPropertyChanged(nameof(this.VersionDescription));
               }
            }
         }
      }

      /// <summary>
      /// Gets the description of the database component the local or maybe remote component.
      /// </summary>
      public string Description
      {
         get
         {
            // The remote description takes precedence here, while Title and VersionDescription
            // prefer the local component.
            if (this.mSerializableComponent != null)
            {
               return this.mSerializableComponent.Description;
            }
            if (this.mDatabaseComponent == null)
            {
               return UndefinedString;
            }
            return this.mDatabaseComponent.Description;
         }
      }

      /// <summary>
      /// Gets the database component's download path Uniform Resource Locator (URL) if the component is installed.
      /// </summary>
      public string DownloadPathUrl => this.mDatabaseComponent?.DownloadPathURL;

      public string EncryptedPassword
      {
         get
         {
            // The remote value comes first. An item with neither component yields an empty string.
            if (mSerializableComponent != null)
            {
               return mSerializableComponent.Password;
            }
            if (mDatabaseComponent == null)
            {
               return string.Empty;
            }
            return mDatabaseComponent.EncryptedPassword;
         }
      }

      public IEnumerable<string> EncryptedReleasePasswords
      {
         get
         {
            if (this.mSerializableComponent != null)
            {
               return this.mSerializableComponent.ReleasePasswords;
            }
            if (this.mDatabaseComponent == null)
            {
               // The remote list comes first. An item with neither component yields an empty
               // sequence rather than null.
               return Enumerable.Empty<string>();
            }
            return this.mDatabaseComponent.GetEncryptedReleasePasswords();
         }
      }

      /// <summary>
      /// Value indicating if the remote components XML file was found to get a remote component.
      /// </summary>
      public bool FoundRemoteComponentXml => mSerializableComponent != null;

      /// <summary>
      /// Gets/sets whether to show the Item in NotInstalled - Box.
      /// </summary>
      public bool IsVisibleInNotInstalled
      {
         get => mIsVisibleInNotInstalled;
         set
         {
            if (mIsVisibleInNotInstalled != value)
            {
               mIsVisibleInNotInstalled = value;
               this.NotifyPropertyChanged(nameof(IsVisibleInNotInstalled));
            }
         }
      }


      public System.Version MinHdVersion
      {
         get
         {
            // A missing remote component, null text or unparsable text all land in the catch and
            // give 0.0. That value compares lower than or equal to any parsed version.
            try
            {
               return new System.Version(this.mSerializableComponent.MinHdVersion);
            }
            catch
            {
               return new System.Version(0, 0);
            }
         }
      }

      public System.Uri PackageDownloadLocation { get; set; }

      public bool HasContent
      {
         get
         {
            if (mSerializableComponent != null)
            {
               // Remote content wins. A remote component with zero categories counts as no content
               // even if the local component has some.
               return mSerializableComponent.Content.Count > 0;
            }
            return mDatabaseComponent != null ? mDatabaseComponent.HasContent() : false;
         }
      }

      public string Id
      {
         get
         {
            if (mSerializableComponent != null)
            {
               return mSerializableComponent.Id;
            }
            if (mDatabaseComponent == null)
            {
               return string.Empty;
            }
            return mDatabaseComponent.ID;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the current tree item is installed.
      /// </summary>
      /// <value>
      ///   <c>true</c> if this instance is installed; otherwise, <c>false</c>.
      /// </value>
      public bool IsInstalled => mDatabaseComponent != null;

      /// <summary>
      /// Gets/sets whether the Item is currently checked in the Installed - Box.
      /// </summary>
      public bool IsCheckedInInstalled
      {
         get => mIsCheckedInInstalled;
         set
         {
            if (mIsCheckedInInstalled != value)
            {
               mIsCheckedInInstalled = value;
               this.NotifyPropertyChanged(nameof(IsCheckedInInstalled));

               // Cascades only when every installed child still holds the previous value. Example:
               // checking a parent whose children are [off, off] checks both, but with [on, off]
               // neither child changes. Each child's setter repeats this for its own children.
               // With no installed children, All is true and the loop does nothing.
               if (this.ChildrenInstalled.All(c => c.IsCheckedInInstalled != mIsCheckedInInstalled))
               {
                  foreach (ComponentTreeItem child in this.ChildrenInstalled)
                  {
                     child.IsCheckedInInstalled = this.mIsCheckedInInstalled;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Gets/sets whether the Item is currently selected in the Installed - Box.
      /// </summary>
      public bool IsSelectedInInstalled
      {
         get => mIsSelectedInInstalled;
         set
         {
            if (mIsSelectedInInstalled != value)
            {
               mIsSelectedInInstalled = value;
               NotifyPropertyChanged(nameof(IsSelectedInInstalled));
            }
         }
      }

      /// <summary>
      /// Gets/sets whether the Item is currently expanded in the Installed - Box.
      /// </summary>
      public bool IsExpandedInInstalled
      {
         get => mIsExpandedInInstalled;
         set
         {
            if (mIsExpandedInInstalled != value)
            {
               mIsExpandedInInstalled = value;
               this.NotifyPropertyChanged(nameof(IsExpandedInInstalled));
            }
         }
      }

      /// <summary>
      /// Gets/sets whether the Item is currently checked in the Not Installed - Box.
      /// </summary>
      public bool IsCheckedInNotInstalled
      {
         get => mIsCheckedInNotInstalled;
         set
         {
            if (mIsCheckedInNotInstalled != value)
            {
               mIsCheckedInNotInstalled = value;
               this.NotifyPropertyChanged(nameof(IsCheckedInNotInstalled));

               // Unchecking cascades to the not-installed children. Checking a parent never checks
               // its children.
               if (!this.mIsCheckedInNotInstalled)
               {
                  foreach (ComponentTreeItem child in this.ChildrenNotInstalled)
                  {
                     child.IsCheckedInNotInstalled = false;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Gets/sets whether the Item is currently selected in the Not Installed - Box.
      /// </summary>
      public bool IsSelectedInNotInstalled
      {
         get => mIsSelectedInNotInstalled;
         set
         {
            if (mIsSelectedInNotInstalled != value)
            {
               mIsSelectedInNotInstalled = value;
               this.NotifyPropertyChanged(nameof(IsSelectedInNotInstalled));
            }
         }
      }

      /// <summary>
      /// Gets/sets whether the Item is currently expanded in the Not Installed - Box.
      /// </summary>
      public bool IsExpandedInNotInstalled
      {
         get => mIsExpandedInNotInstalled;
         set
         {
            if (mIsExpandedInNotInstalled != value)
            {
               mIsExpandedInNotInstalled = value;
               this.NotifyPropertyChanged(nameof(IsExpandedInNotInstalled));
            }
         }
      }

      /// <summary>
      /// Gets a value indicating whether an update is available for the current tree item.
      /// I.e. the remote version is newer than the local version.
      /// </summary>
      /// <value>
      ///   <c>true</c> if IsUpdateAvailable; otherwise, <c>false</c>.
      /// </value>
      public bool IsUpdateAvailable => this.RemoteVersion != null && this.LocalVersion != null && this.RemoteVersion > this.LocalVersion;

      /// <summary>
      /// Gets the local version of the current selected tree item.
      /// </summary>
      /// <value>
      /// The local version.
      /// </value>
      public System.Version LocalVersion => this.mDatabaseComponent?.Version;

      /// <summary>
      /// Gets the version of the remote component.
      /// </summary>
      public System.Version RemoteVersion
      {
         get
         {
            // A missing or unparsable remote version yields null, which makes IsUpdateAvailable
            // false.
            if (this.mSerializableComponent == null || string.IsNullOrEmpty(this.mSerializableComponent.Version))
            {
               return null;
            }
            try
            {
               return new System.Version(this.mSerializableComponent.Version);
            }
            catch
            {
               return null;
            }
         }
      }

      public SerializableComponent SerializableComponent
      {
         get => this.mSerializableComponent;
         set
         {
            if (this.mSerializableComponent != value)
            {
               this.mSerializableComponent = value;
               // Drops the cached lines so the Content notification below makes bindings rebuild
               // them from the new component.
               this.mContent = null;
               this.NotifyPropertyChanged(nameof(SerializableComponent));
               this.NotifyPropertyChanged(nameof(this.Content));
               this.NotifyPropertyChanged(nameof(this.Description));
               this.NotifyPropertyChanged(nameof(this.HasContent));
               this.NotifyPropertyChanged(nameof(this.IsUpdateAvailable));
               this.NotifyPropertyChanged(nameof(this.Title));
               this.NotifyPropertyChanged(nameof(this.VersionDescription));
               this.NotifyPropertyChanged(nameof(this.VersionText));
            }
         }
      }

      /// <summary>
      /// Gets the title of either the local database component or the remote component.
      /// </summary>
      public string Title
      {
         get
         {
            // The local name comes first, unlike Description.
            if (this.mDatabaseComponent != null)
            {
               return this.mDatabaseComponent.Name;
            }
            if (this.mSerializableComponent == null)
            {
               return UndefinedString;
            }
            return this.mSerializableComponent.Name;
         }
      }

      /// <summary>
      /// Gets the version description of the database component from the local or maybe remote database.
      /// </summary>
      public string VersionDescription
      {
         get
         {
            if (this.mDatabaseComponent != null)
            {
               return this.mDatabaseComponent.VersionDescription;
            }
            if (this.mSerializableComponent == null)
            {
               return UndefinedString;
            }
            return this.mSerializableComponent.VersionDescription;
         }
      }

      /// <summary>
      /// Gets the version text of the complement representative.
      /// </summary>
      public string VersionText
      {
         get
         {
            string versionString;

            if (this.LocalVersion != null)
            {
               versionString = this.LocalVersion.ToString();

               if (this.IsUpdateAvailable)
               {
                  LocString updateAvailableTranslated =
                     new LocString("UpdateCenter_Label_UpdateAvailableFor",
                        "update available for V [version]");
                  updateAvailableTranslated.InsertParameter("version", this.RemoteVersion.ToString());

                  versionString = $"{versionString} - {updateAvailableTranslated.GetString()}";
               }

               return versionString;
            }
            if (this.RemoteVersion != null)
            {
               return this.RemoteVersion.ToString();
            }

            return UndefinedString;
         }
      }

      /// <summary>
      /// <para>The url (<see cref="System.Uri"/>) of the local XML file of the current remote version of the tree item.</para>
      /// <para>Can be <c>null</c> if IsUpdateAvailable is <c>false</c>.</para>
      /// </summary>
      public System.Uri XmlDownloadLocation { get; set; }

      /// <summary>
      /// Both child sequences are recomputed on every read and sorted by Title. They raise no
      /// change notification of their own.
      /// </summary>
      public IEnumerable<ComponentTreeItem> ChildrenInstalled => this.Children.Where(i => i.IsInstalled).OrderBy(i => i.Title);

      /// <summary>
      /// An installed child still appears here if any of its descendants is not installed, so the
      /// tree can reach uninstalled grandchildren.
      /// </summary>
      public IEnumerable<ComponentTreeItem> ChildrenNotInstalled => this.Children.Where(i => i.DescendantsOrSelf.Any(t => !t.IsInstalled)).OrderBy(i => i.Title);

      /// <summary>
      /// Bindings to ChildrenNotInstalled refresh only when this is called, for example after
      /// installation state or Children change.
      /// </summary>
      public void RaiseChildrenNotInstalledChanged()
      {
         this.NotifyPropertyChanged(nameof(ChildrenNotInstalled));
      }

      /// <remarks>The current instance is also returned in this sequence.</remarks>
      /// <returns>an <see cref="IEnumerable{T}"/> that contains the current instance and all descendants of the current instance - with no particular order.</returns>
      public IEnumerable<ComponentTreeItem> DescendantsOrSelf
      {
         get
         {
            // Walks the tree with a stack, so deep trees need no recursion. Pushing children in
            // reverse makes them pop in their Children order, giving a depth-first pre-order.
            var nodes = new Stack<ComponentTreeItem>(new[] { this });
            while (nodes.Any())
            {
               ComponentTreeItem node = nodes.Pop();
               // Lazy: a node's Children are read only after that node has been yielded.
               yield return node;
               foreach (ComponentTreeItem n in node.Children.Reverse())
               {
                  nodes.Push(n);
               }
            }
         }
      }

      /// <summary>
      /// Create a new tree item instance for the given serializable component
      /// and add that instance to the <see cref="Children"/> collection.
      /// </summary>
      public ComponentTreeItem AddNewTreeItem(SerializableComponent serializableComponent)
      {
         // The new item has no local component, so it counts as not installed.
         ComponentTreeItem newItem = new ComponentTreeItem(serializableComponent);
         this.Children.Add(newItem);
         return newItem;
      }
   }
}
