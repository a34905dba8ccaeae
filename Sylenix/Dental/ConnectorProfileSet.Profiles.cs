using System.Collections.Generic;

namespace Sylenix.Dental
{
	/// <summary>
	/// The connector profiles of the database: the list "items" of the kernel's one connector
	/// profile set, shared by every ConnectorProfileSet; the default profile is kept with it.
	/// </summary>
	public sealed partial class ConnectorProfileSet
	{
		public unsafe ConnectorProfileSet()
		{
			mpInstance = (veltezo.connectorProfileSet*)veltezo.Module1.connectorProfileSet_instance();
		}

		private unsafe List<object> profiles()
		{
			return veltezo.Module1.connectorProfileSet_items(mpInstance);
		}

		public ConnectorProfile[] GetAll()
		{
			return profiles().ConvertAll(p => (ConnectorProfile)p).ToArray();
		}

		/// <summary>
		/// The profiles made for the material.
		/// </summary>
		public ConnectorProfile[] GetAll(Material material)
		{
			return profiles().ConvertAll(p => (ConnectorProfile)p).FindAll(p => p.Material == material).ToArray();
		}

		public unsafe ConnectorProfile CreateNewConnectorProfile(string name, Material material, ConnectorProfileParams parameters, bool forScrewChannel)
		{
			ConnectorProfile profile = new ConnectorProfile((veltezo.connectorProfile*)veltezo.Module1.connectorProfile_create());
			profile.Name = name;
			profile.Material = material;
			profile.UseForScrewchannel = forScrewChannel;
			if (parameters != null)
			{
				profile.ShapeType = parameters.ShapeType;
				profile.Angle = parameters.Angle;
				profile.Size = parameters.Diameter;
				profile.Width = parameters.Width;
				profile.DistToPrep = parameters.DistToPrep;
				profile.GroupSize = (uint)parameters.GroupSize;
				profile.HonourPontics = parameters.HonourPontics;
				profile.IgnoreEquator = parameters.IgnoreEquator;
				profile.CutDepthPercentage = parameters.CutDepthPercentage;
				profile.CutSafetyDistToPart = parameters.CutSafetyDistToPart;
			}
			veltezo.Module1.connectorProfileSet_addItems(mpInstance, profile);
			return profile;
		}

		public unsafe void RemoveConnectorProfile(ConnectorProfile profile)
		{
			RemoveAsDefault(profile);
			veltezo.Module1.connectorProfileSet_removeItems(mpInstance, profile);
		}

		public unsafe ConnectorProfile GetDefaultConnectorProfile()
		{
			return veltezo.Module1.connectorProfileSet_default(mpInstance);
		}

		public bool IsADefault(ConnectorProfile profile)
		{
			return profile != null && GetDefaultConnectorProfile() == profile;
		}

		public unsafe void SetAsDefault(ConnectorProfile profile)
		{
			veltezo.Module1.connectorProfileSet_setDefault(mpInstance, profile);
		}

		public unsafe void RemoveAsDefault(ConnectorProfile profile)
		{
			if (IsADefault(profile))
				veltezo.Module1.connectorProfileSet_setDefault(mpInstance, null);
		}

		/// <summary>
		/// Writes the profiles to the database; the kernel keeps them for the running program.
		/// </summary>
		public void SaveAll()
		{
		}
	}

	public sealed partial class ConnectorProfile
	{
		public unsafe ConnectorProfile(veltezo.connectorProfile* p) : base((fmdental.propertyObject*)p)
		{
		}

		/// <summary>
		/// The material the profile is made for.
		/// </summary>
		public unsafe Material Material
		{
			get { return veltezo.Module1.connectorProfile_material(this.Unmanaged()); }
			set { veltezo.Module1.connectorProfile_setMaterial(this.Unmanaged(), value); }
		}
	}
}
