/*
 * Models a package as a license set that can also hold nested packages, forming a tree. Collecting
 * licenses, copying and changing properties each walk that tree recursively. Each of them handles
 * the package's own set through the LicenseSet base first and then visits every non-null child
 * package, skipping null entries in the child list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace cyteRel.ProductStructure
{
  public class Package : LicenseSet
  {
    private List<Package> packages;
    public List<Package> Packages
    {
      get
      {
        if (packages == null)
          packages = new List<Package>();
        return packages;
      }
      // The previous list is emptied in place before it is replaced, so other code still holding
      // that list sees it empty. Assigning null makes the getter create a new empty list on the
      // next read.
      set
      {
        if (packages != null)
        {
          packages.Clear();
          packages = null;
        }
        packages = value;
      }
    }

    public Package(string id, List<License> lics, List<Package> packs,
      string productName,
      bool tb, bool tba, bool lcused, uint lc,
      bool expDateUsed, DateTime expDate, 
      bool maintenanceDateUsed, DateTime maintenanceDate,
      ExtendedProtectedDataSet epd,
      BitArray bitField) :
      base(productName, tb, tba, lcused, lc,
        expDateUsed, expDate, maintenanceDateUsed, maintenanceDate, epd, bitField)
    {
      ID = id;
      Licenses = lics;
      // A null packs argument is accepted, because the getter then supplies an empty list.
      Packages = packs;
    }

    /// <summary>
    /// Returns all licenses, including ones from subpackages as an object of the same class.
    /// </summary>
    public override LicenseSet AllLicenses()
    {
      LicenseSet lScan;

      LicenseSet newLS = base.AllLicenses();
      // Each child's AllLicenses already includes its own descendants, so adding its licenses here
      // flattens the whole subtree into newLS.
      foreach (Package p in this.Packages)
      {
        if (p != null)
        {
          lScan = p.AllLicenses();
          if (lScan != null)
            newLS.Licenses.AddRange(lScan.Licenses);
        }
      }

      return newLS;
    }


    /// <summary>
    /// Makes a copy of this license set and returns it
    /// </summary>
    public new Package Copy
    {
      get
      {
        LicenseSet ls_copy = base.Copy;

        // Child packages are passed as null here and filled below with recursive copies, so the
        // new tree shares no Package objects with this one.
        Package newpack = new Package(this.ID, ls_copy.Licenses, null, ls_copy.ProductName,
          ls_copy.TimeBomb, ls_copy.TimeBombActivated, ls_copy.LicenseCountUsed, ls_copy.LicenseCount,
          ls_copy.LicenseExpirationDate.DateUsed, ls_copy.LicenseExpirationDate.Date,
          ls_copy.LicenseMaintenanceDate.DateUsed, ls_copy.LicenseMaintenanceDate.Date,
          ls_copy.EPD, ls_copy.FeatureMap_BITS);
        if (this.Packages != null && this.Packages.Count > 0)
        {
          foreach (Package p in this.Packages)
          {
            if (p != null)
              newpack.Packages.Add(p.Copy);
          }
        }
        return newpack;
      }
    }

    /// <summary>
    /// Changes a property -  also does that for all packages
    /// </summary>
    public override void ChangeProperty(string propName, object value)
    {
      ChangeProperty(propName, value, null);
    }

    public override void ChangeProperty(string propName, object newValue, object oldValue)
    {
      // The change is applied to this package first and then pushed down through every nested
      // level, parents before children.
      base.ChangeProperty(propName, newValue, oldValue);

      if (this.Packages != null && this.Packages.Count > 0)
      {
        foreach (Package p in this.Packages)
        {
          if (p != null)
            p.ChangeProperty(propName, newValue, oldValue);
        }
      }
    }
  }
}
