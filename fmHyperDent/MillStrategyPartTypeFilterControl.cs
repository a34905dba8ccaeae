/*
 * Lists the part types that every given mill strategy job template accepts, each with an icon and
 * a display name, in an ObjectListView filling the control. The constructor sets up the designer
 * container, then creates and configures the list view and its two columns in code, then fills it.
 * SetJobs swaps the job list and calls UpdateList, which walks all known part types, keeps those
 * that no job template rejects and replaces the list content. Icons come from the part type itself
 * or, failing that, from a shared image list that the control disposes with itself.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Sylenix.Dental;

using fmHyperDent.AppLogic;

using BrightIdeasSoftware;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;

namespace fmHyperDent
{
  public class MillStrategyPartTypeFilterControl : UserControl
  {
    private fmInterfaceBase.Components.ProfileObjectListView mPartTypeOLV;
    private BrightIdeasSoftware.OLVColumn olvCategoryIcon;
    private BrightIdeasSoftware.OLVColumn olvCategoryName;
    private ImageList mImageList;

    /// <summary>
    /// Jobs whose templates restrict the list; null means no restriction.
    /// </summary>
    private List<MillStrategyJob> mJobs = null;


    private bool mHasBeenDisposed = false;	
    private System.ComponentModel.IContainer components = null;	


    // ------------------------------------------------------------------------
    /// <summary>
    /// Simple constructor that initializes the object with an empty list 
    /// and no selected item
    /// </summary>
    // ------------------------------------------------------------------------
    public MillStrategyPartTypeFilterControl()
    {
      InitializeComponent();
      // The list view must exist before UpdateList, which returns early without it; the first fill
      // has no jobs and so shows every part type.
      InitializeOLV();

      UpdateList();
    }


    #region OVERVIEW

    // ------------------------------------------------------------------------
    /// <summary>
    /// Initialize the OLV
    /// </summary>
    // ------------------------------------------------------------------------
    private void InitializeOLV()
    {
      // 24x24 fallback icons for part types that carry no icon of their own; this list is owned
      // here and disposed in Dispose.
      mImageList = ImageOperations.GetPartTypeIcons(new Size(24, 24));

      mPartTypeOLV = new fmInterfaceBase.Components.ProfileObjectListView();
    
      // ausfüllen
      mPartTypeOLV.Dock = DockStyle.Fill;
      // Frozen holds back list updates while the columns are rebuilt and is released at the end of
      // this method.
      mPartTypeOLV.Frozen = true;

      // CONTROLE -----------------------------------------------------------
      olvCategoryIcon = new OLVColumn();
      olvCategoryName = new OLVColumn();

      mPartTypeOLV.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_NoValidPartType", "No valid part type available");
      mPartTypeOLV.RowHeight    = 26;

      olvCategoryIcon.AspectName          = "ItemIcon";
      olvCategoryIcon.HeaderTextAlign     = HorizontalAlignment.Center;
      olvCategoryIcon.Groupable           = false;
      olvCategoryIcon.Sortable            = false;
      // Equal width, minimum and maximum pin the icon column at 32 pixels, enough for the 24-pixel
      // icons.
      olvCategoryIcon.Width               = 32;
      olvCategoryIcon.MinimumWidth        = 32;
      olvCategoryIcon.MaximumWidth        = 32;
      // The converter blanks the aspect text so the icon column shows only the image; both the
      // aspect and image getters resolve through OLV_GetIcon.
      olvCategoryIcon.AspectToStringConverter = delegate (object x) { return string.Empty; };
      olvCategoryIcon.AspectGetter        = delegate (object x) 
                                          { 
                                              if (x == null) return null;
                                              return OLV_GetIcon(x as IPartType);
                                          };
      olvCategoryIcon.ImageGetter         = delegate (object row) 
                                            { 
                                                if (row == null) return null;
                                                return OLV_GetIcon(row as IPartType);
                                            };

      olvCategoryName.AspectName          = "DisplayString";
      olvCategoryName.TextAlign           = HorizontalAlignment.Left;

      olvCategoryName.MinimumWidth        = 50;
      olvCategoryName.Width               = 100;
      // The name column stretches to take whatever width the icon column leaves.
      olvCategoryName.FillsFreeSpace      = true;
      olvCategoryName.FillsFreeLastColumnSpace = true;

      // AllColumns holds every defined column and Columns the visible ones; both are reset and
      // filled in the same order so the icon comes first.
      mPartTypeOLV.Columns.Clear();
      mPartTypeOLV.AllColumns.Clear();

      mPartTypeOLV.AllColumns.Add(olvCategoryIcon);
      mPartTypeOLV.AllColumns.Add(olvCategoryName);

      mPartTypeOLV.Columns.Add(olvCategoryIcon);
      mPartTypeOLV.Columns.Add(olvCategoryName);

      mPartTypeOLV.CheckBoxes = false;
      mPartTypeOLV.UseCellFormatEvents = true;

      mPartTypeOLV.Frozen = false;

      // Once in Controls, the list view is disposed together with this control by the WinForms
      // base class.
      Controls.Add(mPartTypeOLV);
    }

    // ------------------------------------------------------------------------
    private Image OLV_GetIcon(IPartType iPT)
    {
      if (iPT == null) return null;

      // The part type's own bitmap wins; otherwise the image list is searched by
      // BaseIdentifierString, and null is returned when neither has an image, which also happens
      // for rows that are not IPartType.
      Bitmap img = iPT.Icon;
      if (img != null)
      {
        return img;
      }

      Image res = null;
      if ((iPT != null) && (mImageList.Images.ContainsKey(iPT.BaseIdentifierString)))
      {
        res = mImageList.Images[mImageList.Images.IndexOfKey(iPT.BaseIdentifierString)];
      }

      return res;
    }

    #endregion OVERVIEW

    // ------------------------------------------------------------------------
    /// <summary>
    /// Management function to synchronize the jobs list with the dataset
    /// </summary>
    /// <param name="jobs"></param>
    // ------------------------------------------------------------------------
    public void SetJobs(List<MillStrategyJob> jobs) 
    { 
        // Keeps the new job list and rebuilds the displayed part types immediately.
        mJobs = jobs;

        UpdateList();
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// Synchronize the OLV display with the mJobsList
    /// </summary>
    // ------------------------------------------------------------------------
    private void UpdateList()
    {
        if (mPartTypeOLV == null) return;

        try
        {
          // Redrawing is locked during the rebuild and released in finally even on error.
          fmInterfaceBase.Globals.LockWindowUpdate(Handle);

          PartType[] allPartTypes = PartTypeSet.AllPartTypes();
          if (allPartTypes != null)
          {
            // Capacity is sized for the case where every part type passes the filter.
            List<IPartType> check = new List<IPartType>(allPartTypes.Length);

            foreach(PartType curr in allPartTypes)
            {
              if (curr == null) continue;

              // A part type stays valid unless some job template rejects it.
              bool isValid = true;
              if (mJobs != null)
              { 
                  // Null jobs and jobs without a template are skipped and restrict nothing.
                  // Example: with job A whose template rejects a type and job B without a
                  // template, that type is dropped; with a null or empty job list, every non-null
                  // type is kept.
                  foreach (MillStrategyJob job in mJobs)
                  {
                      MillTemplateJob template = job?.Template;
                      if (template != null)
                      {
                          if (!template.IsValidFor(MillTemplateType.PartTypeDependent(curr)))
                          {
                              isValid = false;
                              break;
                          }
                      }
                  }
              }

              if (isValid)
              {
                check.Add(curr);
              }
            }

            // SetObjects replaces the previous content, so no part type from an earlier filter
            // remains.
            mPartTypeOLV.SetObjects(check);
          }
          else
          {
            // If no part types can be obtained the list is emptied rather than left stale.
            mPartTypeOLV.ClearObjects();
          }
        }
        catch (Exception exc)
        {
          // Errors are reported in a message box instead of being passed to the caller.
          MessageBox.Show(exc.Message);
        }
        finally
        {
          fmInterfaceBase.Globals.LockWindowUpdate(IntPtr.Zero);
        }
    }

    #region CLEANUP
    // ------------------------------------------------------------------------
    /// <summary>
    /// Destructor
    /// </summary>
    // ------------------------------------------------------------------------
    ~MillStrategyPartTypeFilterControl()
    {
      Dispose(false);
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// Dispose
    /// </summary>
    // ------------------------------------------------------------------------
    public new void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// Actually dispose of the class.
    /// </summary>
    // ------------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
      // Guards against disposing twice.
      if (mHasBeenDisposed) return;

      if (disposing)
      {	
        if (components != null)
        {
          components.Dispose();
        }

        // The icon list created in InitializeOLV is released only on explicit disposal, like the
        // component container.
        if (mImageList != null)
        {
          mImageList.Dispose();
        }
      }

      mHasBeenDisposed = true;
      base.Dispose(disposing);
    }
    #endregion
    #region CODE

    private void InitializeComponent()
    {
          components = new System.ComponentModel.Container();
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
      #endregion CODE
	}
}
