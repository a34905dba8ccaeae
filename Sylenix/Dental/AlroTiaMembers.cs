using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public sealed partial class PropertyInfo
	{
		/// <summary>
		/// The property holds a coolant choice (custom type "coolant").
		/// </summary>
		public bool IsCoolant => string.Equals(this.CustomType, "coolant", StringComparison.OrdinalIgnoreCase);

		/// <summary>
		/// The property holds a job's coolant choice (custom type "jobCoolant").
		/// </summary>
		public bool IsJobCoolant => string.Equals(this.CustomType, "jobCoolant", StringComparison.OrdinalIgnoreCase);
	}

	public partial class Properties
	{
		/// <summary>
		/// The names of the properties of the category, given as its text or as its "id|default"
		/// form.
		/// </summary>
		public string[] GetProperties(string category)
		{
			List<string> names = new List<string>();
			foreach (string name in this.GetProperties())
			{
				LocString cat = this.GetInfo(name, false, false)?.Category;
				if (cat == null || string.IsNullOrEmpty(category))
					continue;
				if (category == cat.GetString() || category == cat.GetStringId() + "|" + cat.GetString())
					names.Add(name);
			}
			return names.ToArray();
		}

		/// <summary>
		/// The categories of the properties as "id|default" texts, each once, in the order the
		/// properties come; with enabledOnly, only those of properties that are not disabled.
		/// </summary>
		public string[] GetCategories([MarshalAs(UnmanagedType.U1)] bool enabledOnly)
		{
			List<string> categories = new List<string>();
			foreach (string name in this.GetProperties())
			{
				PropertyInfo info = this.GetInfo(name, false, false);
				if (info?.Category == null || (enabledOnly && info.IsDisabled))
					continue;
				string category = info.Category.GetStringId() + "|" + info.Category.GetString();
				if (!categories.Contains(category))
					categories.Add(category);
			}
			return categories.ToArray();
		}
	}
}

namespace Sylenix.Dental
{
	public partial class Fixture
	{
		public Fixture()
		{
		}

		/// <summary>
		/// A new fixture of the type.
		/// </summary>
		public unsafe Fixture(FixtureType type)
		{
			SetUnmanaged((valmebex.iRefObj*)Module1.fixture_create(type));
		}
	}

	public partial class DomainModel
	{
		/// <summary>
		/// The fixture the model's blanks are held in (GetFixture).
		/// </summary>
		public unsafe void SetFixture(Fixture fixture)
		{
			Module1.model_setFixture(model(), fixture);
		}
	}

	public sealed partial class NestedPart
	{
		/// <summary>
		/// A user-defined connector of the diameter from the anchor on the part to the end point.
		/// </summary>
		public Connector CreateFixedConnector(BlankModel blankModel, Sylenix.Geo.Point3d anchorPos, Sylenix.Geo.Point3d endPos, double diameter, double angle, double millingCutPercentage, double millingCutObjectDist)
		{
			return CreateSingleConnector(blankModel, anchorPos, endPos, true, diameter, angle, diameter, millingCutPercentage, millingCutObjectDist, false);
		}

		/// <summary>
		/// A connector on the part's screw channel; its position on the channel's axis is found
		/// by the kernel.
		/// </summary>
		public unsafe Connector CreateDummyScrewchannelConnector(double diameter, double angle, double millingCutPercentage, double millingCutObjectDist)
		{
			return Module1.nestedPart_createDummyScrewchannelConnector(nestedPart(), diameter, angle, millingCutPercentage, millingCutObjectDist);
		}
	}
}

namespace Sylenix.Dental
{
	public partial class DomainModel
	{
		/// <summary>
		/// Adds the part to the model's first blank model; null without one.
		/// </summary>
		public NestedPart AddPart(Part part)
		{
			return part != null && CountBlankmodels() > 0 ? GetBlankmodelAt(0).AddPart(part) : null;
		}

		/// <summary>
		/// Takes the part out of the blank model that holds it.
		/// </summary>
		public void DeleteNestedPart(NestedPart part)
		{
			for (uint i = 0; part != null && i < CountBlankmodels(); i++)
			{
				BlankModel blankModel = GetBlankmodelAt(i);
				if (System.Array.IndexOf(blankModel.GetParts(), part) >= 0)
				{
					blankModel.DeleteNestedPart(part);
					return;
				}
			}
		}
	}
}
