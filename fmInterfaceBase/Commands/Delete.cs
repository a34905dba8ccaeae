/*
 * Defines the delete commands plus a few view commands for the scene. Delete.Execute may ask the
 * user to confirm. DeleteSelection then sorts the freely selected deletable objects into a flat
 * list, or into groups keyed by the owner that the ObjectToBeDeleted event returns, and marks each
 * one deleted inside one undo transaction. It raises the before, after and deleted events around
 * that work and removes the objects from the selection. The typed variants narrow what is deleted
 * through the static validTypes and validDependentTypes lists: they fill the lists before calling
 * the base Execute or CanBeExecuted and clear them afterwards, so every Delete subclass shares
 * these lists. The remaining commands hide, show or zoom the scene, or force a garbage collection.
 */
using System;
using System.Collections.Generic;
using Sylenix.Dental;
using Sylenix.Graphics;
using fmInterfaceBase.AppLogic;
using Sylenix.Utils;
using System.Windows.Forms;
using InfoBox;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// Base of every delete command here; its filtering is driven by the static type lists and
    /// static events, so all subclasses and instances share that state.
    /// </summary>
    public class Delete : Command
    {
        public Delete()
        {
            // The Command base reads these flags: the delete is marked as not interruptible and as
            // cancelled if an interrupt arrives anyway.
            mCanBeInterrupted = false;
            mCancelOnInterrupt = true;
        }

        /// <summary>
        /// Static events let other parts of the application veto, redirect and follow every delete
        /// without subclassing; a handler attached once applies to all Delete instances and
        /// subclasses.
        /// </summary>
        public static event CanBeExeExternalHandler? CanBeExeExternal;
        /// <summary>
        /// A handler may return the DomainObject that owns the object being deleted, and
        /// DeleteSelection then groups the object under that owner. With no handler, or a null
        /// result, the object goes into the flat list and is deleted on its own.
        /// </summary>
        public static event ObjectToBeDeletedHandler? ObjectToBeDeleted;
        /// <summary>
        /// Raised once after sorting and before any SetDeleted call. Its return value decides
        /// whether ObjectsAfterDelete is raised, and the blank models it hands out are passed on to
        /// that event unchanged.
        /// </summary>
        public static event ObjectsBeforeDeletingHandler? ObjectsBeforeDelete;
        public static event ObjectsAfterDeletingHandler? ObjectsAfterDelete;
        /// <summary>
        /// Raised last, after the undo transaction is committed and the objects are removed from
        /// the selection, with only the grouped map and not the flat list.
        /// </summary>
        public static event ObjectsDeletedHandler? ObjectsDeleted;

        public delegate bool CanBeExeExternalHandler(CommandContext cc);
        public delegate DomainObject? ObjectToBeDeletedHandler(CommandContext cc, IDeleteable objDeleted);
        /// <summary>
        /// With several handlers attached, a multicast delegate call returns only the last
        /// handler's result and out value, so only that handler decides whether ObjectsAfterDelete
        /// runs.
        /// </summary>
        public delegate bool ObjectsBeforeDeletingHandler(CommandContext cc, List<IDeleteable> deletedObjects,
            Dictionary<DomainObject, List<IDeleteable>> parentsAndDeletedObjects, out List<BlankModel>? blankModels);
        public delegate bool ObjectsAfterDeletingHandler(CommandContext cc, List<IDeleteable> deletedObjects,
            Dictionary<DomainObject, List<IDeleteable>> parentsAndDeletedObjects, List<BlankModel>? blankModels);
        public delegate void ObjectsDeletedHandler(CommandContext cc, Dictionary<DomainObject, List<IDeleteable>> parentsAndDeletedObjects);

        /// <summary>
        /// The base command never reports itself executable; each variant that is offered declares
        /// its own static CanBeExecuted, which hides this one.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc) { return false; }
        /// <summary>
        /// With no handler attached the answer is true; otherwise the handler's result, or the last
        /// handler's if there are several, decides. Every derived CanBeExecuted checks this first.
        /// </summary>
        public static bool CanBeExecutedExternal(CommandContext cc) { return CanBeExeExternal?.Invoke(cc) ?? true; }

        /// <summary>
        /// Does the actual deletion for Execute. It returns false only when cc is null or when an
        /// exception is thrown; in that case the transaction is rolled back and the message type is
        /// set to Error. Otherwise it returns true, even when no object passed the filters.
        /// </summary>
        private bool DeleteSelection(CommandContext cc)
        {
            if (cc == null)
                return false;

            // The transaction opens before any change, so all SetDeleted calls and the changes
            // made by the before and after handlers form one undo step. With no model or undo
            // manager nothing is recorded.
            cc.Model?.GetUndoManager()?.StartTransaction();
            
            // Placeholders only: finally writes them back only when Selection is non-null, and in
            // that case they have first been read from it.
            bool oldDisableChanges = false;
            bool oldEnableSelectionChangedEvent = true;

            try
            {
                if (cc.Selection != null)
                {
                    oldDisableChanges = cc.Selection.DisableChanges;
                    oldEnableSelectionChangedEvent = cc.Selection.EnableSelectionChangedEvent;

                    // Selection-changed events are switched off so that removing the objects
                    // further down does not fire one event per object; finally restores both
                    // previous settings, on failure too.
                    cc.Selection.DisableChanges = false;
                    cc.Selection.EnableSelectionChangedEvent = false;
                }

                // Incremented once per SetDeleted call, in both the flat loop and the grouped loop
                // below.
                int count = 0;
                // The list of freely selected objects is kept so that exactly these objects are
                // removed from the selection after deletion, including the ones the filters below
                // skip.
                var objFreeSelected = cc.AtLeastOneFreeObjectSelected<object>();
                var deletedObjects = new List<IDeleteable>(objFreeSelected.Count);
                // Maps each owner returned by ObjectToBeDeleted to the objects grouped under it;
                // objects without an owner go to deletedObjects instead.
                var parentsAndDeletedObjects = new Dictionary<DomainObject, List<IDeleteable>>();

                foreach (object obj in objFreeSelected)
                {
                    if (obj == null)
                        continue;

                    // Selected objects that do not implement IDeleteable are skipped without
                    // notice.
                    var iObj = obj as IDeleteable;
                    if (iObj != null)
                    {
                        // can only edit objects of the actual blank model
                        var v = iObj as DomainObject;
                        // When a model or blank model is present, it must allow editing the
                        // object. A deletable that is not a DomainObject passes both checks
                        // untouched.
                        if (v != null && cc.Model != null)
                        {
                            if (!cc.Model.CanEdit(v))
                                continue;
                        }
                        if (v != null && cc.BlankModel != null)
                        {
                            if (!cc.BlankModel.CanEdit(v))
                                continue;
                        }

                        // Nested parts with predefined Index cannot be deleted.
                        // So if only nested parts without predefined Index are selected they can be deleted.
                        var pt = iObj as NestedPart;
                        if (pt != null && !pt.DeleteAllowed)
                            continue;

                        // Null lists are replaced by empty ones so the checks below need no null
                        // tests; because the fields are static, this also leaves empty lists in
                        // place for every later call.
                        if (validTypes == null)
                            validTypes = new List<Type>(0);

                        if (validDependentTypes == null)
                            validDependentTypes = new List<ValidTypeDependent>(0);

                        // With either list non-empty, only objects whose exact runtime type is
                        // listed are deleted, since Type.Equals does not match subclasses. With
                        // both lists empty, every deletable that passed the checks above is
                        // deleted.
                        if (validTypes.Count > 0 || validDependentTypes.Count > 0)
                        {
                            bool foundValidType = false;

                            // Each matching entry calls ObjectToBeDeleted and stores the object
                            // once, so a type listed twice stores the object twice.
                            foreach (var objValidType in validTypes)
                            {
                                if (objValidType == null)
                                    continue;

                                if (objValidType.Equals(obj.GetType()))
                                {
                                    // use the DomainObject that knows this object
                                    // else just work on the object itself

                                    DomainObject? domainObject = ObjectToBeDeleted?.Invoke(cc, iObj);

                                    // Example: if the handler maps objects A and B to the same
                                    // owner P, the map ends as P -> {A, B} and deletedObjects gets
                                    // neither.
                                    if (domainObject != null)
                                    {
                                        // Once the key exists TryGetValue always succeeds, so the
                                        // object is appended to that owner's existing list.
                                        if (parentsAndDeletedObjects.ContainsKey(domainObject))
                                        {
                                            List<IDeleteable>? lDeleted = null;

                                            if (parentsAndDeletedObjects.TryGetValue(domainObject, out lDeleted))
                                            {
                                                lDeleted.Add(iObj);
                                                foundValidType = true;
                                            }
                                        }
                                        else
                                        {
                                            parentsAndDeletedObjects.Add(domainObject, new List<IDeleteable> { iObj });
                                            foundValidType = true;
                                        }                                        
                                    }
                                    else
                                    {
                                        deletedObjects.Add(iObj);
                                        foundValidType = true;
                                    }
                                }
                            }

                            // Dependent types are tried only when no plain type matched, so an
                            // object taken by the first loop is not taken again here.
                            if (!foundValidType)
                            {
                                foreach (var objValidType in validDependentTypes)
                                {
                                    if (objValidType.BaseType == null)
                                        continue;

                                    // The base type must match exactly and, for a PrepLine, its
                                    // Type cast to int must equal EnumType. A base type other than
                                    // PrepLine never matches, because only PrepLine is tested.
                                    // Example: a UserDefArea PrepLine matches the entry that
                                    // DeleteSelectionNesting builds.
                                    if (objValidType.BaseType.Equals(obj.GetType()))
                                    {
                                        // Reset for each matching entry, so a match on an earlier
                                        // entry does not carry over to this one.
                                        foundValidType = false;

                                        if (obj is PrepLine pl)
                                        {
                                            if ((int)pl.Type == objValidType.EnumType)
                                            {
                                                foundValidType = true;
                                            }
                                        }

                                        if (foundValidType)
                                        {
                                            // use the DomainObject that knows this object
                                            // else just work on the object itself

                                            DomainObject? domainObject = ObjectToBeDeleted?.Invoke(cc, iObj);

                                            // Grouped exactly as in the plain-type branch.
                                            if (domainObject != null)
                                            {
                                                if (parentsAndDeletedObjects.ContainsKey(domainObject))
                                                {
                                                    List<IDeleteable>? lDeleted = null;

                                                    if (parentsAndDeletedObjects.TryGetValue(domainObject, out lDeleted))
                                                    {
                                                        lDeleted.Add(iObj);
                                                    }
                                                }
                                                else
                                                {
                                                    parentsAndDeletedObjects.Add(domainObject, new List<IDeleteable> { iObj });
                                                }
                                            }
                                            else
                                            {
                                                deletedObjects.Add(iObj);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // use the DomainObject that knows this object
                            // else just work on the object itself

                            DomainObject? domainObject = ObjectToBeDeleted?.Invoke(cc, iObj);

                            // No filter is set: every object that passed the edit and NestedPart
                            // checks is grouped under its owner or put in the flat list.
                            if (domainObject != null)
                            {
                                if (parentsAndDeletedObjects.ContainsKey(domainObject))
                                {
                                    List<IDeleteable>? lDeleted = null;

                                    if (parentsAndDeletedObjects.TryGetValue(domainObject, out lDeleted))
                                    {
                                        lDeleted.Add(iObj);
                                    }
                                }
                                else
                                {
                                    parentsAndDeletedObjects.Add(domainObject, new List<IDeleteable> { iObj });
                                }
                            }
                            else
                            {
                                deletedObjects.Add(iObj);
                            }
                        }
                    }
                }

                // With no handler attached the call yields false, blankModels stays null and
                // ObjectsAfterDelete is not raised.
                List<BlankModel>? blankModels = null;
                bool blankModelsHaveChanged = ObjectsBeforeDelete?.Invoke(cc, deletedObjects, parentsAndDeletedObjects, out blankModels) ?? false;

                // Flat objects are marked first, then the grouped ones owner by owner; the
                // collections are only read here, and SetDeleted does the marking.
                foreach (var iObj in deletedObjects)
                {
                    if (iObj == null)
                        continue;

                    iObj.SetDeleted();
                    count++;
                }

                // Null keys and null entries are skipped and not counted.
                foreach (var key in parentsAndDeletedObjects.Keys)
                {
                    if (key == null)
                        continue;

                    if (parentsAndDeletedObjects.TryGetValue(key, out var deleted))
                    {
                        foreach (var iObj in deleted)
                        {
                            if (iObj == null)
                                continue;

                            iObj.SetDeleted();
                            count++;
                        }
                    }
                }

                // Raised only when ObjectsBeforeDelete returned true, and still inside the open
                // transaction, so the handler's changes are undone together with the deletions.
                if (blankModelsHaveChanged)
                {
                    ObjectsAfterDelete?.Invoke(cc, deletedObjects, parentsAndDeletedObjects, blankModels);
                }

                // The commit comes before the selection update and ObjectsDeleted, so both of
                // those run outside the transaction.
                cc.Model?.GetUndoManager()?.CommitTransaction();

                // Also remove the deleted objects from the selection
                if (cc.Selection != null)
                {
                    // Events are still suppressed at this point, so these removals fire no
                    // selection-changed event per object.
                    foreach (var obj in objFreeSelected)
                    {
                        if (obj == null)
                            continue;
                        cc.Selection.Remove(obj);
                    }
                }

                // Handlers receive only the grouped map; objects deleted from the flat list are
                // not passed to this event.
                ObjectsDeleted?.Invoke(cc, parentsAndDeletedObjects);

                // Example: three marked objects give count 3 and the plural Support message; a
                // count of 0 leaves the message type as it was.
                if (count == 1)
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
                else if (count > 1)
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Support;
            }
            catch
            {
                // Any exception, including one from an event handler, undoes the transaction and
                // makes the method return false, which Execute reports with a warning box.
                cc.Model?.GetUndoManager()?.RollbackTransaction();
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                return false;
            }
            finally
            {
                // Runs on success and on failure alike, restoring the two selection flags saved
                // before the changes.
                if (cc.Selection != null)
                {
                    cc.Selection.DisableChanges = oldDisableChanges;
                    cc.Selection.EnableSelectionChangedEvent = oldEnableSelectionChangedEvent;
                }
            }

            // Reached only on success, because the catch block returns before this refresh.
            Globals.UIBuilderUpdate();

            return true;
        }

        //------ static ---------

        /// <summary>
        /// List of valid types for generic tasks.
        /// </summary>
        protected static List<System.Type>? validTypes = null;

        /// <summary>
        /// List of valid types for object oriented tasks.
        /// </summary>
        protected static List<ValidTypeDependent>? validDependentTypes = null;

        /// <summary>
        /// Returns false without deleting when nothing deletable is freely selected.
        /// FireCommandEnded is called on every path, so the command always ends.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            if (!cc.IsAtLeastOneFreeObjectSelected<IDeleteable>())
            {
                FireCommandEnded();
                return false;
            }

            bool state = true;

            // The confirmation is asked only when the application globals exist and the setting is
            // present; otherwise deletion proceeds without asking.
            if(AppGlobals.Instance() != null)
            {
                // The "deleteSelectionQuestion" setting is converted to bool, so it may hold
                // a boxed bool or its string form.
                object? prop = AppGlobals.Instance().GetValue("deleteSelectionQuestion");
                if(prop != null)
                {
                    // A stored string converts through bool parsing, so "false" gives false; a
                    // string that is neither true nor false would throw here.
                    bool showQuestion = Convert.ToBoolean(prop);

                    if(showQuestion)
                    {
                        // The starting value is a placeholder; the message box assigns the check
                        // box state through the out parameter.
                        var cs = System.Windows.Forms.CheckState.Indeterminate;
                        var res = Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Command_Delete_Msg_AreYouSure",
                            "Delete actual selection?"), out cs, "hyperDENT", InfoBox.InformationBoxButtons.YesNo, InfoBox.InformationBoxIcon.Question, InfoBox.InformationBoxCheckBox.Show);
                        // Only Yes proceeds; any other answer leaves state false, so nothing is
                        // deleted, but the command still ends and returns false.
                        state = res == InfoBox.InformationBoxResult.Yes;
                        // Ticking the check box stores the string "false", which Convert.ToBoolean
                        // reads as false next time, so the question is no longer shown.
                        if (cs == System.Windows.Forms.CheckState.Checked)
                            AppGlobals.Instance().SetValue("deleteSelectionQuestion", "false");
                    }
                }
            }

            if (state)
            {
                // A false result means cc was null or the deletion threw and was rolled back.
                if (!DeleteSelection(cc))
                {
                    Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Command_Delete_Msg_NotPossible",
                        "Deleting is not possible."), "hyperDENT", InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Warning);
                    state = false;
                }
            }

            FireCommandEnded();
            return state;
        }
    }

    /// <summary>
    /// Restricts the generic delete to objects whose runtime type is exactly T, by adding T to the
    /// shared validTypes list for the duration of one Execute.
    /// </summary>
    public class DeleteObject<T> : Delete
    {
        private static LocString? mLabel = null;

        public DeleteObject() { }

        /// <summary>
        /// The label is created on first call and cached. Each closed generic type has its own
        /// static mLabel, so every DeleteObject&lt;T&gt; caches separately.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Edit_Delete", "Delete selected");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (!CanBeExecutedExternal(cc))
                return false;

            // Only checks that at least one free object of type T is selected; edit rights and the
            // NestedPart flag are checked later in DeleteSelection.
            return cc.IsAtLeastOneFreeObjectSelected<T>();
        }

        public override bool Execute(CommandContext cc)
        {
            if (validTypes == null)
                validTypes = new List<Type>(1);

            // T is added, not assigned, so types already in the shared list stay valid during this
            // call. The Clear afterwards empties that same list for every Delete command.
            validTypes.Add(typeof(T));
            
            var result = base.Execute(cc);
            
            validTypes.Clear();
            
            return result;
        }
    }

    /// <summary>
    /// Deletes only nested parts by adding NestedPart to the shared validTypes list around the base
    /// Execute; nested parts whose DeleteAllowed is false are still skipped in DeleteSelection.
    /// </summary>
    public sealed class DeletePart : Delete
    {
        private static LocString? mLabel = null;

        public DeletePart() { }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_Delete", "Delete part");
            }
            return mLabel;
        }

        /// <summary>
        /// Returns true as soon as one selected nested part has DeleteAllowed set. A selection with
        /// no nested parts, or only ones whose DeleteAllowed is false, gives false.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            if (!CanBeExecutedExternal(cc))
                return false;

            List<NestedPart> nestedParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();

            if (nestedParts != null)
            {
                // Nested parts with predefined Index cannot be deleted.
                // So if only nested parts without predefined Index are selected the can be deleted.
                foreach (var nestedPart in nestedParts)
                {
                    if (nestedPart == null)
                        continue;

                    if (!nestedPart.DeleteAllowed)
                        continue;

                    return true;
                }
            }

            return false;
        }

        public override bool Execute(CommandContext cc)
        {
            if (validTypes == null)
                validTypes = new List<Type>(1);

            // Same add, execute, clear bracket as DeleteObject<T>, with the type fixed to
            // NestedPart.
            validTypes.Add(typeof(NestedPart));

            var result = base.Execute(cc);
            
            validTypes.Clear();

            return result;
        }
    }

    /// <summary>
    /// Filtering and CanBeExecuted come from DeleteObject&lt;PonticPos&gt;; only the label and icon
    /// name belong to this class.
    /// </summary>
    public sealed class DeletePontic : DeleteObject<PonticPos>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Pontic_Delete", "Delete pontic");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "pontic_delete";
        }

        public DeletePontic() { }
    }

    /// <summary>
    /// Works like the other DeleteObject&lt;T&gt; variants, with ScrewChannel as the exact type to
    /// delete.
    /// </summary>
    public sealed class DeleteScrewChannel : DeleteObject<ScrewChannel>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_ScrewChannel_Delete", "Delete screw channel");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "screwchannel_delete";
        }

        public DeleteScrewChannel() { }
    }

    /// <summary>
    /// Deletes only FeatureCurve objects through the inherited type filter; it adds just a label
    /// and icon.
    /// </summary>
    public sealed class DeleteFeatureCurve : DeleteObject<FeatureCurve>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_FeatureCurve_Delete", "Delete feature curve");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "featureCurve_delete";
        }

        public DeleteFeatureCurve() { }
    }

    /// <summary>
    /// Deletes PrepLine objects of any PrepLineType, because the inherited filter checks only the
    /// type and not the line's enum value.
    /// </summary>
    public sealed class DeletePrepLine : DeleteObject<PrepLine>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                // This menu created long back seems to be only used in Nesting
                mLabel = new LocString("Menu_Prep_Delete", "Delete margin line");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "prepline_delete";
        }

        public DeletePrepLine() { }
    }

    /// <summary>
    /// Shares the PrepLine filter, label key and icon with DeletePrepLine, but hides CanBeExecuted
    /// so the command is offered only for user-defined area lines.
    /// </summary>
    public sealed class DeleteUserDefArea : DeleteObject<PrepLine>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                // This menu created long back seems to be only used in Nesting
                mLabel = new LocString("Menu_Prep_Delete", "Delete margin line");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "prepline_delete";
        }

        private static bool? mIsFeatureDetectionAllowed = null;
        /// <summary>
        /// Read once and cached in a static nullable, where null means not yet read; later calls
        /// return the cached value.
        /// </summary>
        private static bool IsFeatureDetectionAllowed
        {
            get
            {
                if(mIsFeatureDetectionAllowed == null)
                    mIsFeatureDetectionAllowed = hyperDENT.cl("featuredetect");

                return mIsFeatureDetectionAllowed ?? false;
            }
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // When IsFeatureDetectionAllowed is true the command is never offered, whatever is
            // selected.
            if (IsFeatureDetectionAllowed)
                return false;

            if (!CanBeExecutedExternal(cc))
                return false;

            List<PrepLine> prepLines = cc.AtLeastOneFreeObjectSelected<PrepLine>();

            if (prepLines == null || prepLines.Count == 0)
                return false;

            // Every selected PrepLine must be of type UserDefArea. Example: two UserDefArea lines
            // give true, while one UserDefArea line plus one of any other type gives false.
            foreach (var l in prepLines)
            {
                if (l.Type != PrepLineType.UserDefArea) return false;
            }

            return true;
        }

        public DeleteUserDefArea() { }
    }


    /// <summary>
    /// Label only; the exact-type filter on SinterPin and CanBeExecuted come from
    /// DeleteObject&lt;SinterPin&gt;.
    /// </summary>
    public sealed class DeleteSinterPin : DeleteObject<SinterPin>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_SinterPin_Delete", "Delete sinter pin");
            }
            return mLabel;
        }

        public DeleteSinterPin() { }
    }

    /// <summary>
    /// Label only; deletion is limited to SinterFrame objects by the inherited filter.
    /// </summary>
    public sealed class DeleteSinterFrame : DeleteObject<SinterFrame>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_SinterFrame_Delete", "Delete sinter frame");
            }
            return mLabel;
        }

        public DeleteSinterFrame() { }
    }

    /// <summary>
    /// Label only; deletion is limited to Connector objects by the inherited filter.
    /// </summary>
    public sealed class DeleteConnector : DeleteObject<Connector>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Connector_Delete", "Delete connector");
            }
            return mLabel;
        }

        public DeleteConnector() { }
    }

    /// <summary>
    /// Label only; deletion is limited to PartTag objects by the inherited filter.
    /// </summary>
    public sealed class DeletePartTag : DeleteObject<PartTag>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Tag_Delete", "Delete tag");
            }
            return mLabel;
        }

        public DeletePartTag() { }
    }

    /// <summary>
    /// Label only; LabeledTag is matched exactly, so a PartTag is not taken unless the runtime
    /// types are the same.
    /// </summary>
    public sealed class DeleteLabeledTag : DeleteObject<LabeledTag>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_LabeledTag_Delete", "Delete labeled tag");
            }
            return mLabel;
        }

        public DeleteLabeledTag() { }
    }

    /// <summary>
    /// Label only; deletion is limited to SLMSupportStructure objects by the inherited filter.
    /// </summary>
    public sealed class DeleteSupportStructure : DeleteObject<SLMSupportStructure>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_SupportStructure_Delete", "Delete support structure");
            }
            return mLabel;
        }

        public DeleteSupportStructure() { }
    }

    /// <summary>
    /// Label only; deletion is limited to Bar objects by the inherited filter.
    /// </summary>
    public sealed class DeleteBar : DeleteObject<Bar>
    {
        private static LocString? mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Bar_Delete", "Delete bar");
            }
            return mLabel;
        }

        public DeleteBar() { }
    }

    // Behandlung der Messages im Base.Command

    public class DeleteSelection : Delete
    {
        private static LocString? mLabel = null;

        /// <summary>
        /// Sets the message texts that DeleteSelection chooses between: Success for one marked
        /// object, Support for several, Error on failure. Type None is the starting state until a
        /// delete sets it.
        /// </summary>
        public DeleteSelection()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_Delete_Object", "Object deleted.");
            commandMessage.SupportMessage = MultiLanguageUtil.TranslateStringID("Command_Delete_Objects", "Objects deleted.");
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_Delete_Locked", "Object is locked.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_Delete_Msg_NotPossible", "Deleting is not possible.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.None;
        }

        /// <summary>
        /// Stores the given list itself, not a copy, so later Add and Clear calls by
        /// DeleteObject&lt;T&gt; or DeletePart act on the caller's list; null removes the
        /// plain-type filter.
        /// </summary>
        public static void SetValidGenericTypes(List<System.Type>? _validTypes)
        {
            validTypes = _validTypes;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Edit_Delete", "Delete selected");
            }
            return mLabel;
        }

        /// <param name="cc">current command context</param>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Applies DeleteSelection's filtering to the current selection to decide whether any
            // object would be deleted. With validTypes set, editable objects of a listed or
            // dependent type are collected; otherwise any free deletable that is not a nested part
            // with DeleteAllowed false is enough.
            if (!CanBeExecutedExternal(cc))
                return false;
            
            // Dependent types are consulted only inside this branch, so with validTypes empty they
            // have no effect on the result here.
            if (validTypes != null && validTypes.Count > 0)
            {
                var listAll = new List<object>(validTypes.Count);
                
                foreach (System.Type objValid in validTypes)
                {
                    if (objValid == null)
                        continue;
                    
                    // Walks the whole selection, not just free objects, once for each listed type.
                    foreach (var obj in cc.Selection.GetObjects())
                    {
                        if (obj == null)
                            continue;
                        
                        if (obj.GetType().Equals(objValid))
                        {
                            var dObj = obj as DomainObject;
                            
                            // An object here must pass at least one CanEdit check, so a
                            // non-DomainObject, or a context with neither model, adds nothing. An
                            // object that passes both checks is added twice, which is harmless
                            // because only the count is tested.
                            if (dObj != null && cc.Model != null)
                            {
                                if (cc.Model.CanEdit(dObj))
                                {
                                    var pt = obj as NestedPart;
                                    // continue moves to the next selected object and so also skips
                                    // the BlankModel check below.
                                    if (pt != null && !pt.DeleteAllowed)
                                        continue;

                                    listAll.Add(obj);
                                }
                            }
                            if (dObj != null && cc.BlankModel != null)
                            {
                                if (cc.BlankModel.CanEdit(dObj))
                                {
                                    var pt = obj as NestedPart;
                                    if (pt != null && !pt.DeleteAllowed)
                                        continue;

                                    listAll.Add(obj);
                                }
                            }
                        }
                    }
                }

                if (validDependentTypes != null)
                {
                    foreach (var objValidType in validDependentTypes)
                    {
                        if (objValidType.BaseType == null)
                            continue;

                        foreach (var obj in cc.Selection.GetObjects())
                        {
                            if (obj == null)
                                continue;

                            if (obj.GetType().Equals(objValidType.BaseType))
                            {
                                var foundValidType = false;

                                // As in DeleteSelection, only a PrepLine whose Type cast to int
                                // equals EnumType counts as a match.
                                if (obj is PrepLine pl)
                                {
                                    if ((int)pl.Type == objValidType.EnumType)
                                    {
                                        foundValidType = true;
                                    }
                                }

                                if (foundValidType)
                                {
                                    var dObj = obj as DomainObject;
                                    
                                    if (dObj != null && cc.Model != null)
                                    {
                                        if (cc.Model.CanEdit(dObj))
                                        {
                                            var pt = obj as NestedPart;
                                            if (pt != null && !pt.DeleteAllowed)
                                                continue;
                                            listAll.Add(obj);
                                        }
                                    }
                                    if (dObj != null && cc.BlankModel != null)
                                    {
                                        if (cc.BlankModel.CanEdit(dObj))
                                        {
                                            var pt = obj as NestedPart;
                                            if (pt != null && !pt.DeleteAllowed)
                                                continue;
                                            listAll.Add(obj);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // True when at least one candidate was collected; the count itself is not used.
                return listAll.Count > 0;
            }
            else
            {
                // With no type filter, the DeleteAllowed rule is applied to every free deletable
                // object.
                var objFreeSelected = cc.AtLeastOneFreeObjectSelected<IDeleteable>();
                
                if (objFreeSelected != null)
                {
                    foreach (var obj in objFreeSelected)
                    {
                        if (obj == null)
                            continue;

                        // Nested parts with predefined Index cannot be deleted.
                        // So if only nested parts without predefined Index are selected the can be deleted.
                        var pt = obj as NestedPart;
                        if (pt != null && !pt.DeleteAllowed)
                            continue;

                        // The first deletable that is not a nested part with DeleteAllowed false
                        // makes the command available.
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Limits the generic delete to the nesting object types by installing both shared lists before
    /// each base call and clearing them afterwards.
    /// </summary>
    public sealed class DeleteSelectionNesting : DeleteSelection
    {
        public DeleteSelectionNesting() { }

        public static string GetIconName(CommandContext cc)
        {
            return "delete";
        }

        /// <summary>
        /// Built fresh on every get, so each caller receives a new list it may change or clear
        /// without affecting later reads; types must match exactly, and subclasses are not
        /// included.
        /// </summary>
        public static List<System.Type> ValidNestingTypes
        {
            get
            {
                var res = new List<System.Type>();
                
                res.Add(typeof(NestedPart));
                res.Add(typeof(Connector));
                res.Add(typeof(SinterPin));
                res.Add(typeof(SinterFrame));
                res.Add(typeof(PartTag));
                res.Add(typeof(LabeledTag));
                res.Add(typeof(SLMSupportStructure));
            
                return res;
            }
        }

        public static List<ValidTypeDependent> ValidNestingDependentTypes
        {
            get
            {
                var res = new List<ValidTypeDependent>();

                // Only PrepLines of type UserDefArea qualify; EnumType holds the enum as an int so
                // it can be compared with the cast made in DeleteSelection.
                res.Add(new ValidTypeDependent { BaseType = typeof(PrepLine), EnumType = (int)PrepLineType.UserDefArea });

                return res;
            }
        }

        public new static bool CanBeExecuted(CommandContext cc)
        {
            // Hides DeleteSelection.CanBeExecuted with new and brackets it. The cleared lists stay
            // in the shared fields as empty, non-null lists, which both DeleteSelection and
            // CanBeExecuted treat as no filter.
            Delete.validTypes = ValidNestingTypes;
            Delete.validDependentTypes = ValidNestingDependentTypes;

            var result = DeleteSelection.CanBeExecuted(cc);

            Delete.validTypes.Clear();
            Delete.validDependentTypes.Clear();
            
            return result;
        }

        public override bool Execute(CommandContext cc)
        {
            // Same bracket as CanBeExecuted. base.Execute runs the confirmation and
            // DeleteSelection while these filters are in place, and only the new lists are cleared
            // afterwards.
            Delete.validTypes = ValidNestingTypes;
            Delete.validDependentTypes = ValidNestingDependentTypes;

            var result = base.Execute(cc);

            Delete.validTypes.Clear();
            Delete.validDependentTypes.Clear();

            return result;
        }
    }

    #region garbage collector

    /// <summary>
    /// Forces a full collection and waits for pending finalizers; it changes no model data and
    /// always returns true.
    /// </summary>
    public sealed class GarbageCollection : Command
    {
        private static LocString? mLabel = null;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("...", "Trigger garbage collection");
            }
            return mLabel;
        }

        public static bool CanAlwaysBeExecuted() { return true; }

        public override bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            GC.Collect();
            // Waiting lets the finalizers queued by the Collect call run before the command
            // reports that it has ended.
            GC.WaitForPendingFinalizers();

            FireCommandEnded();

            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

    }

    #endregion


    #region hide / show

    /// <summary>
    /// Hides every selected object in the scene and then clears the selection. It does nothing when
    /// the context, scene or selection is missing, but it always ends the command.
    /// </summary>
    public sealed class HideSelected : InstantCommand
    {
        private static LocString? mLabel = null;

        public HideSelected()
        {
            mCanInterrupt = true;
            mDirectExec = true;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_HideSelected", "Hide selected");
            }
            return mLabel;
        }

        public static bool CanAlwaysBeExecuted() { return true; }

        public override bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            if (cc != null && cc.Scene != null && cc.Selection != null)
            {
                object[] sel = cc.Selection.GetObjects();

                foreach (object o in sel)
                    cc.Scene!.Hide(o, true);

                // Clearing comes after hiding, so the hidden objects are not left selected.
                cc.Selection.Clear();
            }

            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// Hides everything and then shows the selected objects again, so only the selection stays
    /// visible; unlike HideSelected it leaves the selection as it is.
    /// </summary>
    public sealed class HideAllExceptSelected : InstantCommand
    {
        private static LocString? mLabel = null;

        public HideAllExceptSelected()
        {
            mCanInterrupt = true;
            mDirectExec = true;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_HideAllExceptSelected", "Hide all except selected");
            }
            return mLabel;
        }

        public static bool CanAlwaysBeExecuted() { return true; }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            if (cc != null && cc.Scene != null)
            {
                // HideAll must come first, because calling it after the Show loop would hide the
                // selection again.
                cc.Scene.HideAll();

                object[] sel = cc.Selection.GetObjects();

                foreach (object o in sel)
                    cc.Scene.Show(o, true);
            }

            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// Makes every object in the scene visible; without a context or scene it only ends the
    /// command.
    /// </summary>
    public sealed class ShowAll : InstantCommand
    {
        private static LocString? mLabel = null;

        public ShowAll()
        {
            mCanInterrupt = true;
            mDirectExec = true;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_ShowAll", "Show all");
            }
            return mLabel;
        }

        public static bool CanAlwaysBeExecuted() { return true; }

        public override bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            if (cc != null && cc.Scene != null)
                cc.Scene.ShowAll();

            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// Toggles the visibility of the selected fixture, hiding it if shown and showing it otherwise.
    /// With no selected fixture only the command end is fired.
    /// </summary>
    public sealed class ShowHideFixture : InstantCommand
    {
        private static LocString? mLabel = null;

        public ShowHideFixture()
        {
            mCanInterrupt = true;
            mDirectExec = true;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_ShowHideFixture", "Show / hide fixture");
            }
            return mLabel;
        }

        public static bool CanAlwaysBeExecuted() { return true; }

        public override bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            Fixture? fixture = cc?.Fixture_Selected();

            if (fixture != null)
            {
                // A missing scene counts as not shown and leads to the Show branch, where the
                // null-conditional call does nothing.
                if (cc?.Scene?.Shown(fixture) ?? false)
                {
                    cc?.Scene?.Hide(fixture, true);
                }
                else
                {
                    cc?.Scene?.Show(fixture, true);
                }
            }

            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// Zooms the scene to fit everything, except when the main window is minimized, where the
    /// command ends at once.
    /// </summary>
    public sealed class ZoomAll : InstantCommand
    {
        private static LocString? mLabel = null;

        public ZoomAll()
        {
            mCanInterrupt = true;
            mDirectExec = true;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_ZoomAll", "Zoom all");
            }
            return mLabel;
        }

        public static bool CanAlwaysBeExecuted() { return true; }

        public override bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            Form? f = Globals.GetApplicationForm();
            if (f != null)
            {
                if (f is fmInterfaceBaseForm mainWin)
                {
                    // A minimized main window ends the command without touching the scene; any
                    // other form type, or no form, falls through to the zoom.
                    if (mainWin.WindowState == FormWindowState.Minimized)
                    {
                        FireCommandEnded();
                        return true;
                    }
                }
            }

            // Without a scene only the command end is fired.
            if (cc.Scene != null) cc.Scene.ZoomAll();

            FireCommandEnded();

            return true;
        }
    }


    #endregion
}
