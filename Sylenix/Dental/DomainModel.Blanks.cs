using System;
using System.Collections.Generic;

namespace Sylenix.Dental
{
	/// <summary>
	/// The blank models of the project are the list "blankmodels" of the native model; the model's
	/// fixture, machine tool and laser sintering machine are kept with it.
	/// </summary>
	public partial class DomainModel
	{
		/// <summary>
		/// A new, empty project; with withBlankModel it has one blank model to put a blank and
		/// parts on.
		/// </summary>
		public unsafe DomainModel(bool withBlankModel) : base((fmdental.domainObject*)veltezo.Module1.domainModel_create())
		{
			if (withBlankModel)
				blankmodels().Add(new BlankModel());
		}

		/// <summary>
		/// The undo stack of this model; created with the first request.
		/// </summary>
		public UndoManager GetUndoManager()
		{
			if (mpUndoManager == null)
				mpUndoManager = new UndoManager();
			return mpUndoManager;
		}

		private unsafe List<object> blankmodels()
		{
			return veltezo.Module1.domainModel_blankmodels(model());
		}

		public unsafe uint CountBlankmodels()
		{
			return model() == null ? 0u : (uint)blankmodels().Count;
		}

		public BlankModel GetBlankmodelAt(uint index)
		{
			return index < CountBlankmodels() ? (BlankModel)blankmodels()[(int)index] : null;
		}

		/// <summary>
		/// Moves a blank model to another slot of the fixture (its position in the list).
		/// </summary>
		public unsafe void MoveBlankmodelTo(BlankModel blankModel, uint index)
		{
			veltezo.Module1.domainModel_moveBlankmodelTo(model(), blankModel, index);
		}

		/// <summary>
		/// Removes the blank model; a project left without one gets an empty one to load into.
		/// </summary>
		public unsafe void UnloadBlankmodel(BlankModel blankModel)
		{
			if (blankModel != null && UnloadBlankmodelAllowed())
				veltezo.Module1.domainModel_removeBlankmodels(model(), blankModel);
			if (CountBlankmodels() == 0)
				blankmodels().Add(new BlankModel());
		}

		/// <summary>
		/// The parts of all blank models, in blank order.
		/// </summary>
		public NestedPart[] GetParts()
		{
			List<NestedPart> parts = new List<NestedPart>();
			for (uint i = 0; i < CountBlankmodels(); i++)
				parts.AddRange(GetBlankmodelAt(i).GetParts());
			return parts.ToArray();
		}

		public NestedPart FindPartOf(DomainObject pDObject)
		{
			for (uint i = 0; i < CountBlankmodels(); i++)
			{
				NestedPart np = GetBlankmodelAt(i).FindPartOf(pDObject);
				if (np != null)
					return np;
			}
			return null;
		}

		public ScrewChannel FindScrewChannelOf(DomainObject pDObject)
		{
			for (uint i = 0; i < CountBlankmodels(); i++)
			{
				ScrewChannel sc = GetBlankmodelAt(i).FindScrewChannelOf(pDObject);
				if (sc != null)
					return sc;
			}
			return null;
		}

		public unsafe Fixture GetFixture()
		{
			return veltezo.Module1.domainModel_fixture(model());
		}

		public unsafe Machinetool GetMachinetool()
		{
			return veltezo.Module1.domainModel_machinetool(model());
		}

		public unsafe void SetMachinetool(Machinetool machine)
		{
			veltezo.Module1.domainModel_setMachinetool(model(), machine);
		}

		public unsafe LSMachine GetLSMachine()
		{
			return veltezo.Module1.domainModel_lSMachine(model());
		}

		public unsafe void SetLSMachine(LSMachine machine)
		{
			veltezo.Module1.domainModel_setLSMachine(model(), machine);
		}

		/// <summary>
		/// The project database the blank model was loaded from or saved to; null for a new one.
		/// </summary>
		public unsafe ModelDatabase GetModelDatabase(BlankModel blankModel)
		{
			return blankModel == null ? null : veltezo.Module1.blankModel_modelDatabase(blankModel.Unmanaged());
		}
	}
}
