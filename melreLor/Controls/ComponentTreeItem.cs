/*
 * Builds a view-model node for a component tree that shows components in an installed view and a
 * not-installed view. A node wraps an installed database record, a remote serializable
 * description, or both. Most display properties pick one source first and fall back to the other
 * or to a placeholder. Constructing from a database record recursively builds children from every
 * record whose parent ID matches, while remote-only children are appended through AddNewTreeItem.
 * Check state cascades to children through the two filtered child sequences, and the setters of
 * either source re-announce the properties derived from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using Sylenix.Dental;
using Sylenix.Dental.Logic;
using Sylenix.DentalDB;
using Sylenix.Utils;
using draviLio.AppLogic;
using draviLio.AppLogic.Updates;
using draviLio.Serialization;
using DatabaseComponent = Sylenix.DentalDB.DatabaseComponent;
using DatabaseComponentSet = Sylenix.DentalDB.DatabaseComponentSet;
using zalviNor.Commands;
using zalviNor.DataBinding;
using zalviNor.Utilities;

namespace melreLor.Controls
{
  [DebuggerDisplay("{" + nameof(Title) + "}")]
  public sealed class ComponentTreeItem : NotifyPropertyChangedBase
  {
    #region Private Variables

    /// <summary>
    /// Installed record; while it is null the node counts as not installed.
    /// </summary>
    private Sylenix.DentalDB.DatabaseComponent mDatabaseComponent;
    /// <summary>
    /// Check, selection and expansion are held separately per view, so toggling a node in one tree
    /// leaves its state in the other untouched.
    /// </summary>
    private bool mIsCheckedInInstalled;
    private bool mIsSelectedInInstalled;
    private bool mIsExpandedInInstalled;
    private bool mIsCheckedInNotInstalled;
    private bool mIsSelectedInNotInstalled;
    private bool mIsExpandedInNotInstalled;
    /// <summary>
    /// Starts true, so a new node shows in the not-installed view until something clears it.
    /// </summary>
    private bool mIsVisibleInNotInstalled = true;
    /// <summary>
    /// Remote description; FoundRemoteComponentXml reports whether it is present.
    /// </summary>
    private SerializableComponent mSerializableComponent;

    #endregion Private Variables

    #region Constructor

    /// <summary>
    /// Children are found by scanning the full set from GetAll for records whose Parent.ID equals
    /// this ID, and each child repeats that scan for its own children, so a tree of n installed
    /// nodes costs n full scans. A null record builds no children.
    /// </summary>
    public ComponentTreeItem(DatabaseComponent databaseComponent)
    {
      mDatabaseComponent = databaseComponent;

      if (mDatabaseComponent is not null)
      {
        foreach (var component in new DatabaseComponentSet().GetAll().Where(c => c?.Parent?.ID == mDatabaseComponent.ID))
        {
          Children.Add(new ComponentTreeItem(component));
        }
      }

      // Both constructors go through Init, so the commands are never left unset on either path.
      Init();
    }

    public ComponentTreeItem(SerializableComponent serializableComponent)
    {
      mSerializableComponent = serializableComponent;
      Init();
    }

    private void Init()
    {
      ToggleIsCheckedInInstalledCommand = new RelayCommand(Execute_ToggleIsCheckedInInstalledCommand);
      ToggleIsCheckedInNotInstalledCommand = new RelayCommand(Execute_ToggleIsCheckedInNotInstalledCommand);
    }

    #endregion Constructor

    #region Commands

    public RelayCommand ToggleIsCheckedInInstalledCommand { get; set; }

    private void Execute_ToggleIsCheckedInInstalledCommand()
    {
      IsCheckedInInstalled = !IsCheckedInInstalled;
    }

    public RelayCommand ToggleIsCheckedInNotInstalledCommand { get; set; }

    private void Execute_ToggleIsCheckedInNotInstalledCommand()
    {
      IsCheckedInNotInstalled = !IsCheckedInNotInstalled;
    }

    #endregion Commands

    /// <summary>
    /// Constant; every node is selectable.
    /// </summary>
    public bool CanBeSelected => true;

    public List<ContentItem> ContentInstalled => ConvertContent(ObjectInfoUtil.GetContentFromInstalledComponent(mDatabaseComponent));

    /// <summary>
    /// Both content lists are rebuilt by ConvertContent on each read rather than cached.
    /// </summary>
    public List<ContentItem> ContentNotInstalled => ConvertContent(SerializableComponent?.Content);

    /// <summary>
    /// Flattens categories into at most MaxContentLines rows: a headline "Name (count)" per
    /// category followed by its items. With the limit of 30 and a first category of 40 items, the
    /// headline takes row 1 and items fill rows 2 to 30, then the inner loop stops. When the next
    /// category is reached, row 30 is overwritten with a "..." headline. If no further category
    /// follows, the list ends at 30 rows without the marker. An empty list gives a single localized
    /// "(no content)" row.
    /// </summary>
    private List<ContentItem> ConvertContent(List<Category> content)
    {
      List<ContentItem> retVal = new();

      if (!content.IsNullOrEmpty())
      {
        var index = 0;

        foreach (var category in content)
        {
          // Hitting the limit at a new category means more remains, so the last existing row
          // becomes the marker and the count stays at MaxContentLines.
          if (index == MaxContentLines)
          {
            retVal[--index].DisplayText = "...";
            retVal[index].IsHeadline = true;
            break;
          }

          retVal.Add(new ContentItem
          {
            DisplayText = string.Format("{0} ({1})", category.Name, category.Items.Count),
            IsHeadline = true
          });
          ++index;

          foreach (var item in category.Items)
          {
            if (index == MaxContentLines) break;

            retVal.Add(new ContentItem
            {
              DisplayText = item,
              IsHeadline = false
            });
            ++index;
          }
        }
      }
      else
      {
        var noContent = MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_NoContent", "no content");        
        retVal.Add(new ContentItem
        {
          DisplayText = "(" + noContent + ")",
          IsHeadline = false
        });
      }
      
      return retVal;
    }

    /// <summary>
    /// Swapping the installed record changes IsInstalled, the versions and, through the fallback
    /// order, the text properties, so those are re-announced; this is skipped only when both
    /// sources are null afterwards.
    /// </summary>
    public DatabaseComponent DatabaseComponent
    {
      get => mDatabaseComponent;
      set
      {
        if (mDatabaseComponent != value)
        {
          mDatabaseComponent = value;
          NotifyPropertyChanged();

          if (mDatabaseComponent is not null || mSerializableComponent is not null)
          {
            NotifyPropertyChanged(nameof(Description));
            NotifyPropertyChanged(nameof(DownloadPathUrl));
            NotifyPropertyChanged(nameof(HasContent));
            NotifyPropertyChanged(nameof(Id));
            NotifyPropertyChanged(nameof(IsInstalled));
            NotifyPropertyChanged(nameof(LocalVersion));
            NotifyPropertyChanged(nameof(IsUpdateAvailable));
            NotifyPropertyChanged(nameof(VersionText));
            NotifyPropertyChanged(nameof(Title));
            NotifyPropertyChanged(nameof(VersionDescription));
          }
        }
      }
    }

    /// <summary>
    /// Remote text takes precedence over the installed record's; the placeholder is used only when
    /// neither source exists.
    /// </summary>
    public string Description
    {
      get
      {
        if (mSerializableComponent is not null) return mSerializableComponent.Description;
        if (mDatabaseComponent is null) return UndefinedString;
        return mDatabaseComponent.Description;
      }
    }

    public string DownloadPathUrl => mDatabaseComponent?.DownloadPathURL;

    /// <summary>
    /// Same precedence as Description, but an empty string instead of the placeholder when neither
    /// source exists.
    /// </summary>
    public string EncryptedPassword
    {
      get
      {
        if (mSerializableComponent is not null) return mSerializableComponent.Password;
        if (mDatabaseComponent is null) return string.Empty;
        return mDatabaseComponent.EncryptedPassword;
      }
    }

    public IEnumerable<string> EncryptedReleasePasswords
    {
      get
      {
        if (mSerializableComponent is not null) return mSerializableComponent.ReleasePasswords;
        if (mDatabaseComponent is null) return Enumerable.Empty<string>();
        var releasePasswords = mDatabaseComponent.GetEncryptedReleasePasswords();
        return releasePasswords;
      }
    }

    /// <summary>
    /// True whenever a remote description is attached, whether or not the component is also
    /// installed.
    /// </summary>
    public bool FoundRemoteComponentXml => mSerializableComponent is not null;

    public bool IsVisibleInNotInstalled
    {
      get => mIsVisibleInNotInstalled;
      set
      {
        if (mIsVisibleInNotInstalled != value)
        {
          mIsVisibleInNotInstalled = value;
          NotifyPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Any exception, including one from a missing remote component or an unparsable string, yields
    /// 0.0 instead of propagating.
    /// </summary>
    public Version MinHdVersion
    {
      get
      {
        try
        {
          return new Version(mSerializableComponent.MinHdVersion);
        }
        catch
        {
          return new Version(0, 0);
        }
      }
    }

    public Uri PackageDownloadLocation { get; set; }

    /// <summary>
    /// Once a remote description exists, only its content decides, even if the installed record has
    /// content.
    /// </summary>
    public bool HasContent
    {
      get
      {
        // Installed vs. Not Installed
        if (mSerializableComponent is not null)
        {
          return mSerializableComponent.Content.Count > 0;
        }

        return mDatabaseComponent is not null && mDatabaseComponent.HasContent();        
      }
    }

    public string Id
    {
      get
      {
        if (mSerializableComponent is not null) return mSerializableComponent.Id;
        if (mDatabaseComponent is null) return string.Empty;
        return mDatabaseComponent.ID;
      }
    }

    public bool IsInstalled => mDatabaseComponent is not null;

    /// <summary>
    /// The new value is pushed down only when every installed child currently holds the opposite
    /// value; with mixed children nothing cascades. Example: checking a parent whose two children
    /// are both unchecked checks both, but if one is already checked neither changes. Each child's
    /// setter applies the same rule to its own children. With no installed children All is true and
    /// the loop does nothing.
    /// </summary>
    public bool IsCheckedInInstalled
    {
      get => mIsCheckedInInstalled;
      set
      {
        if (mIsCheckedInInstalled != value)
        {
          mIsCheckedInInstalled = value;
          NotifyPropertyChanged();

          // cascade down
          if (ChildrenInstalled.All(c => c.IsCheckedInInstalled != mIsCheckedInInstalled))
          {
            foreach (var child in ChildrenInstalled)
            {
              child.IsCheckedInInstalled = mIsCheckedInInstalled;
            }
          }
        }
      }
    }

    public bool IsSelectedInInstalled
    {
      get => mIsSelectedInInstalled;
      set
      {
        if (mIsSelectedInInstalled != value)
        {
          mIsSelectedInInstalled = value;
          NotifyPropertyChanged();
        }
      }
    }

    public bool IsExpandedInInstalled
    {
      get => mIsExpandedInInstalled;
      set
      {
        if (mIsExpandedInInstalled != value)
        {
          mIsExpandedInInstalled = value;
          NotifyPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Only unchecking cascades: clearing a node clears its not-installed descendants recursively,
    /// while checking it leaves the children as they are.
    /// </summary>
    public bool IsCheckedInNotInstalled
    {
      get => mIsCheckedInNotInstalled;
      set
      {
        if (mIsCheckedInNotInstalled != value)
        {
          mIsCheckedInNotInstalled = value;
          NotifyPropertyChanged();

          // cascade down
          if (mIsCheckedInNotInstalled == false)
          {
            foreach (var child in ChildrenNotInstalled)
            {
              child.IsCheckedInNotInstalled = false;
            }
          }
        }
      }
    }

    public bool IsSelectedInNotInstalled
    {
      get => mIsSelectedInNotInstalled;
      set
      {
        if (mIsSelectedInNotInstalled != value)
        {
          mIsSelectedInNotInstalled = value;
          NotifyPropertyChanged();
        }
      }
    }

    public bool IsExpandedInNotInstalled
    {
      get => mIsExpandedInNotInstalled;
      set
      {
        if (mIsExpandedInNotInstalled != value)
        {
          mIsExpandedInNotInstalled = value;
          NotifyPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Both versions must exist and the remote one must be strictly greater; System.Version treats
    /// an unset component as lower, so remote 1.2.0 counts as newer than local 1.2.
    /// </summary>
    public bool IsUpdateAvailable => RemoteVersion != null && LocalVersion != null && RemoteVersion > LocalVersion;

    public Version LocalVersion => mDatabaseComponent?.Version;

    /// <summary>
    /// Null when there is no remote component, when its version is empty or when it fails to parse;
    /// IsUpdateAvailable and VersionText test for that null.
    /// </summary>
    public Version RemoteVersion
    {
      get
      {
        if (mSerializableComponent is null || string.IsNullOrEmpty(mSerializableComponent.Version))
        {
          return null;
        }

        try
        {
          return new Version(mSerializableComponent.Version);
        }
        catch
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Re-announces the properties whose values prefer or fall back to the remote description.
    /// </summary>
    public SerializableComponent SerializableComponent
    {
      get => mSerializableComponent;
      set
      {
        if (mSerializableComponent != value)
        {
          mSerializableComponent = value;

          NotifyPropertyChanged();
          NotifyPropertyChanged(nameof(Description));
          NotifyPropertyChanged(nameof(HasContent));
          NotifyPropertyChanged(nameof(IsUpdateAvailable));
          NotifyPropertyChanged(nameof(Title));
          NotifyPropertyChanged(nameof(VersionDescription));
          NotifyPropertyChanged(nameof(VersionText));
        }
      }
    }

    /// <summary>
    /// The installed name wins over the remote name, the reverse of Description; both child
    /// sequences sort by this value.
    /// </summary>
    public string Title
    {
      get
      {
        if (mDatabaseComponent is not null) return mDatabaseComponent.Name;
        if (mSerializableComponent is null) return UndefinedString;
        return mSerializableComponent.Name;
      }
    }

    public string VersionDescription
    {
      get
      {
        if (mDatabaseComponent is not null) return mDatabaseComponent.VersionDescription;
        if (mSerializableComponent is null) return UndefinedString;
        return mSerializableComponent.VersionDescription;
      }
    }

    /// <summary>
    /// Example: local 1.0 with remote 1.1 gives "1.0 - " followed by the localized "update
    /// available for V 1.1"; with only remote 1.1 it gives "1.1", and with neither source the
    /// placeholder.
    /// </summary>
    public string VersionText
    {
      get
      {
        if (LocalVersion is not null)
        {
          var text = LocalVersion.ToString();
          if (IsUpdateAvailable)
          {
            var locString = new LocString("UpdateCenter_Label_UpdateAvailableFor", "update available for V [version]");
            locString.InsertParameter("version", RemoteVersion.ToString());
            text += " - " + locString.GetString();
          }
          return text;
        }
        if (RemoteVersion is not null)
        {
          return RemoteVersion.ToString();
        }
        return UndefinedString;
      }      
    }

    public Uri XmlDownloadLocation { get; set; }

    /// <summary>
    /// Recomputed from Children on each read, so it reflects the current IsInstalled of each child.
    /// </summary>
    public IEnumerable<ComponentTreeItem> ChildrenInstalled => Children.Where(i => i.IsInstalled).OrderBy(i => i.Title);

    /// <summary>
    /// A child is kept if any node in its subtree is not installed, so an installed parent still
    /// appears when it leads to a missing component. Being computed, it raises no change of its
    /// own; RaiseChildrenNotInstalledChanged lets callers announce it.
    /// </summary>
    public IEnumerable<ComponentTreeItem> ChildrenNotInstalled => Children.Where(i => i.DescendantsOrSelf.Any(t => !t.IsInstalled)).OrderBy(i => i.Title);
    
    public void RaiseChildrenNotInstalledChanged()
    {
      NotifyPropertyChanged(nameof(ChildrenNotInstalled));
    }

    public HashSet<ComponentTreeItem> Requires { get; } = new HashSet<ComponentTreeItem>();

    public HashSet<ComponentTreeItem> EnabledBy { get; } = new HashSet<ComponentTreeItem>();

    public ObservableCollection<ComponentTreeItem> Children { get; } = new ObservableCollection<ComponentTreeItem>();

    /// <summary>
    /// Pre-order depth-first walk with an explicit stack instead of recursion. Children are pushed
    /// in reverse so they are popped in collection order. The walk is lazy, so each enumeration
    /// reads the children as they are at that moment.
    /// </summary>
    public IEnumerable<ComponentTreeItem> DescendantsOrSelf
    {
      get
      {
        var nodes = new Stack<ComponentTreeItem>(new[] { this });
        while (nodes.Any())
        {
          var node = nodes.Pop();
          yield return node;
          foreach (var n in node.Children.Reverse()) nodes.Push(n);
        }
      }
    }

    /// <summary>
    /// Adds a remote-only child, which is not installed, and returns it so the caller can build
    /// further levels under it.
    /// </summary>
    public ComponentTreeItem AddNewTreeItem(SerializableComponent serializableComponent)
    {
      var vm = new ComponentTreeItem(serializableComponent);
      Children.Add(vm);
      return vm;
    }

    /// <summary>
    /// Placeholder shown when a text property has no source.
    /// </summary>
    private const string UndefinedString = "-";
    /// <summary>
    /// Row cap used by ConvertContent, including the "..." marker row.
    /// </summary>
    private const int MaxContentLines = 30;
  }
}
