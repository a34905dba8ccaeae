using System.Collections.Generic;
using Sylenix.Dental;
using Sylenix.Graphics;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Interaction.Navigation;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// What a command works on: the model, its scene and selection, the model view with its
    /// controller and navigation stack, and queries over the selection. A "free" object is one
    /// whose part is not locked (by the user or the system); "focused" objects are those of the
    /// running operation, else the selected ones.
    /// </summary>
    public class CommandContext
    {
        /// <summary>
        /// The information line of the running command.
        /// </summary>
        public static CommandInfoText CommandInfoText { get; } = new CommandInfoText();

        public DomainModel Model { get; set; }
        public ModelScene Scene { get; set; }
        public ObjectSelection Selection { get; set; }
        public IController Controller { get; set; }
        public INavigationStack NavigationStack { get; set; }
        public NavigationBinding NavigationBinding { get; set; }
        public IModelView ModelView { get; set; }

        /// <summary>
        /// The blank model the context is restricted to; null for the whole model.
        /// </summary>
        public BlankModel BlankModel { get; set; }

        public CommandContext()
        {
        }

        public CommandContext(IModelView modelView)
        {
            ModelView = modelView;
            if (modelView != null)
            {
                Model = modelView.Model;
                Selection = modelView.Selection;
                BlankModel = modelView.BlankModel;
                Controller = modelView.Controller;
                Scene = modelView.Controller?.Scene as ModelScene;
            }
        }

        #region selection

        private List<object> SelectedObjects()
        {
            var result = new List<object>();
            if (Selection == null)
                return result;
            foreach (object obj in Selection.GetObjects())
            {
                if (obj != null)
                    result.Add(obj);
            }
            return result;
        }

        private readonly List<object> mAddedFocusedObjects = new List<object>();

        /// <summary>
        /// The objects the running operation works on (and those a command added), else the selection.
        /// </summary>
        private List<object> FocusedObjects()
        {
            var focused = new List<object>(Globals.OperationInfo?.FocusedObjectsInOperation ?? new List<object>());
            foreach (object obj in mAddedFocusedObjects)
            {
                if (!focused.Contains(obj))
                    focused.Add(obj);
            }
            return focused.Count > 0 ? focused : SelectedObjects();
        }

        /// <summary>
        /// A command works on the object besides the operation's objects, until it removes it.
        /// </summary>
        public void AddFocusedObject(object obj)
        {
            if (obj != null && !mAddedFocusedObjects.Contains(obj))
                mAddedFocusedObjects.Add(obj);
        }

        public void RemoveFocusedObject(object obj)
        {
            mAddedFocusedObjects.Remove(obj);
        }

        /// <summary>
        /// An object is free when neither it (a part) nor the part it belongs to is locked.
        /// </summary>
        public bool IsFree(object obj)
        {
            NestedPart part = obj as NestedPart;
            if (part == null && obj is DomainObject dObj && Model != null)
                part = Model.FindPartOf(dObj);
            return part == null || !(part.GetUserLocked() || part.GetSystemLocked());
        }

        private static List<T> OfType<T>(List<object> objects)
        {
            var result = new List<T>();
            foreach (object obj in objects)
            {
                if (obj is T t)
                    result.Add(t);
            }
            return result;
        }

        private List<T> Free<T>(List<object> objects)
        {
            var result = new List<T>();
            foreach (T t in OfType<T>(objects))
            {
                if (IsFree(t))
                    result.Add(t);
            }
            return result;
        }

        private static T Single<T>(List<T> objects)
        {
            return objects.Count == 1 ? objects[0] : default(T);
        }

        public List<T> AtLeastOneObjectSelected<T>() => OfType<T>(SelectedObjects());
        public bool IsAtLeastOneObjectSelected<T>() => AtLeastOneObjectSelected<T>().Count > 0;
        public T ExactlyOneObjectSelected<T>() => Single(AtLeastOneObjectSelected<T>());
        public bool IsExactlyOneObjectSelected<T>() => AtLeastOneObjectSelected<T>().Count == 1;

        public List<T> AtLeastOneFreeObjectSelected<T>() => Free<T>(SelectedObjects());
        public bool IsAtLeastOneFreeObjectSelected<T>() => AtLeastOneFreeObjectSelected<T>().Count > 0;
        public T ExactlyOneFreeObjectSelected<T>() => Single(AtLeastOneFreeObjectSelected<T>());
        public bool IsExactlyOneFreeObjectSelected<T>() => AtLeastOneFreeObjectSelected<T>().Count == 1;

        public List<T> AtLeastOneObjectFocused<T>() => OfType<T>(FocusedObjects());
        public T ExactlyOneObjectFocused<T>() => Single(AtLeastOneObjectFocused<T>());
        public bool IsExactlyOneObjectFocused<T>() => AtLeastOneObjectFocused<T>().Count == 1;

        public List<T> AtLeastOneFreeObjectFocused<T>() => Free<T>(FocusedObjects());
        public T ExactlyOneFreeObjectFocused<T>() => Single(AtLeastOneFreeObjectFocused<T>());

        #endregion

        #region blank models

        /// <summary>
        /// The blank models of the model.
        /// </summary>
        public List<BlankModel> GetAllBlanks()
        {
            var result = new List<BlankModel>();
            if (Model == null)
                return result;
            uint count = Model.CountBlankmodels();
            for (uint i = 0; i < count; i++)
            {
                BlankModel bm = Model.GetBlankmodelAt(i);
                if (bm != null)
                    result.Add(bm);
            }
            return result;
        }

        /// <summary>
        /// The blank model holding the part, null when none does.
        /// </summary>
        public BlankModel GetBlankModelOfPart(NestedPart part)
        {
            if (part == null)
                return null;
            foreach (BlankModel bm in GetAllBlanks())
            {
                NestedPart[] parts = bm.GetParts();
                if (parts != null && System.Array.IndexOf(parts, part) >= 0)
                    return bm;
            }
            return null;
        }

        /// <summary>
        /// The blank models of the parts, each once, in the parts' order.
        /// </summary>
        public List<BlankModel> GetBlankModelsFromParts(List<NestedPart> parts)
        {
            var result = new List<BlankModel>();
            if (parts == null)
                return result;
            foreach (NestedPart part in parts)
            {
                BlankModel bm = GetBlankModelOfPart(part);
                if (bm != null && !result.Contains(bm))
                    result.Add(bm);
            }
            return result;
        }

        public BlankModel GetFirstBlankModelFromSelectedParts()
        {
            List<BlankModel> blanks = GetBlankModelsFromParts(AtLeastOneObjectSelected<NestedPart>());
            return blanks.Count > 0 ? blanks[0] : null;
        }

        /// <summary>
        /// The selected blank models and those of the selected parts, each once.
        /// </summary>
        public List<BlankModel> GetBlankModelsFromSelection()
        {
            var result = AtLeastOneObjectSelected<BlankModel>();
            foreach (BlankModel bm in GetBlankModelsFromParts(AtLeastOneObjectSelected<NestedPart>()))
            {
                if (!result.Contains(bm))
                    result.Add(bm);
            }
            return result;
        }

        public BlankModel GetFirstSelectedBlankModel()
        {
            List<BlankModel> blanks = GetBlankModelsFromSelection();
            return blanks.Count > 0 ? blanks[0] : null;
        }

        /// <summary>
        /// The context's blank model, else the first selected one, else the only one of the model.
        /// </summary>
        public BlankModel GetBlankModelFromContext()
        {
            return GetBlankModelFromContext(true);
        }

        /// <summary>
        /// The context's blank model, else (fromSelection) the first selected one, else the only
        /// one of the model.
        /// </summary>
        public BlankModel GetBlankModelFromContext(bool fromSelection)
        {
            if (BlankModel != null)
                return BlankModel;
            BlankModel selected = fromSelection ? GetFirstSelectedBlankModel() : null;
            if (selected != null)
                return selected;
            List<BlankModel> all = GetAllBlanks();
            return all.Count == 1 ? all[0] : null;
        }

        public List<BlankModel> GetBlankModelsFromContextOrSelection()
        {
            if (BlankModel != null)
                return new List<BlankModel> { BlankModel };
            return GetBlankModelsFromSelection();
        }

        /// <summary>
        /// The blank model the view commands align to: the context's, else the first one.
        /// </summary>
        public BlankModel GetBlankModelFromContextForViewCommands()
        {
            if (BlankModel != null)
                return BlankModel;
            BlankModel bm = GetFirstSelectedBlankModel();
            if (bm != null)
                return bm;
            List<BlankModel> all = GetAllBlanks();
            return all.Count > 0 ? all[0] : null;
        }

        public Blank GetBlankFromContext()
        {
            return GetBlankModelFromContext()?.GetBlank();
        }

        #endregion

        #region blank, machine, fixture, material

        public bool Blank_IsSelected(int index = 0) => Blank_Selected(index) != null;

        /// <summary>
        /// The blank of the model's blank model at the index.
        /// </summary>
        public Blank Blank_Selected(int index = 0)
        {
            if (Model == null || index < 0 || index >= Model.CountBlankmodels())
                return null;
            return Model.GetBlankmodelAt((uint)index)?.GetBlank();
        }

        public bool Blank_IsAtLeastOneBlankSelected()
        {
            if (Model == null)
                return false;
            foreach (BlankModel bm in GetAllBlanks())
            {
                if (bm.GetBlank() != null)
                    return true;
            }
            return false;
        }

        public bool Machine_IsSelected() => Machine_Selected() != null;
        public Machinetool Machine_Selected() => Model?.GetMachinetool();

        public bool Fixture_IsSelected() => Fixture_Selected() != null;
        public Fixture Fixture_Selected() => Model?.GetFixture();

        /// <summary>
        /// The fixture holds more than one blank slot.
        /// </summary>
        public bool Fixture_IsMultiSlot()
        {
            FixtureType type = Fixture_Selected()?.Type;
            return type != null && type.NrOfSlots > 1;
        }

        public bool Material_IsSelected() => Material_Selected() != null;
        /// <summary>
        /// The material of the first blank (its blank type's "material" property).
        /// </summary>
        public Material Material_Selected() => Blank_Selected()?.Type?.GetValue("material") as Material;

        #endregion

        #region system lock

        /// <summary>
        /// Locks (or frees) every part of the model against changes by the user, as while a
        /// calculation runs. Returns false without a model.
        /// </summary>
        public bool SetSystemLock(bool locked)
        {
            NestedPart[] parts = Model?.GetParts();
            if (parts == null)
                return false;
            foreach (NestedPart part in parts)
                part?.SetSystemLocked(locked);
            return true;
        }

        public bool IsSystemLockPresent()
        {
            return IsSystemLockPresent(Model?.GetParts());
        }

        public bool IsSystemLockPresent(BlankModel blankModel)
        {
            return IsSystemLockPresent(blankModel?.GetParts());
        }

        private static bool IsSystemLockPresent(NestedPart[] parts)
        {
            if (parts == null)
                return false;
            foreach (NestedPart part in parts)
            {
                if (part != null && part.GetSystemLocked())
                    return true;
            }
            return false;
        }

        #endregion
    }
}
