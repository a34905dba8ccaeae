/*
 * Hooks the static Delete command's four events so that deleting sub-objects of nested parts
 * routes saving and dependent updates through the owning NestedPart. OnObjectToBeDeleted maps a
 * deleted object to the parent that should absorb it. OnObjectsBeforeDelete gathers the affected
 * BlankModels and NestedParts, and for multi-object deletes switches off each model's nesting
 * controller and each part's dependent updates. It hands the models back through its out list.
 * OnObjectsAfterDelete switches both back on using that list, so the two are meant to run as a
 * pair. OnObjectsDeleted then autosaves each NestedPart parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using fmInterfaceBase;
using InfoBox;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// All state lives in the Delete events themselves; the class holds no fields, so handlers see
    /// only what each event passes in.
    /// </summary>
    public static class DeleteObjectHandler
    {
        /// <summary>
        /// Calling this more than once leaves each handler subscribed exactly once, because
        /// removing a delegate that is not subscribed is a no-op in .NET events.
        /// </summary>
        public static void AttachToEvents()
        {
            // remove handlers first, so none accidentially get dual reg.
            Delete.ObjectToBeDeleted -= OnObjectToBeDeleted;
            Delete.ObjectsBeforeDelete -= OnObjectsBeforeDelete;
            Delete.ObjectsAfterDelete -= OnObjectsAfterDelete;
            Delete.ObjectsDeleted -= OnObjectsDeleted;

            Delete.ObjectToBeDeleted += OnObjectToBeDeleted;
            Delete.ObjectsBeforeDelete += OnObjectsBeforeDelete;
            Delete.ObjectsAfterDelete += OnObjectsAfterDelete;
            Delete.ObjectsDeleted += OnObjectsDeleted;
        }

        /// <summary>
        /// Mirrors AttachToEvents; after this call none of the four handlers run on delete
        /// commands.
        /// </summary>
        public static void DetachFromEvents()
        {
            Delete.ObjectToBeDeleted -= OnObjectToBeDeleted;
            Delete.ObjectsBeforeDelete -= OnObjectsBeforeDelete;
            Delete.ObjectsAfterDelete -= OnObjectsAfterDelete;
            Delete.ObjectsDeleted -= OnObjectsDeleted;
        }

        /// <summary>
        /// Returns the DomainObject that should stand in for objDeleted as its parent, or null when
        /// there is none. Null comes back for a null object, a missing context or model, a type not
        /// listed below, or after an exception has been shown to the user.
        /// </summary>
        private static DomainObject OnObjectToBeDeleted(CommandContext cc, IDeleteable objDeleted)
        {
            if (objDeleted == null)
            {
                return null;
            }
            try
            {
                // The null-conditional lets a null context fall into the same early return as a
                // context with no model.
                DomainModel model = cc?.Model;
                if (model == null)
                {
                    return null;
                }

                /// pass this up to the actual parent part so that full
                /// saving is done on the parent object.
                PrepLine prepLine = objDeleted as PrepLine;
                // PrepLine, FeatureCurve, ScrewChannel, MillBoundary, ImplantInterfaceCorner and
                // PonticPos find their part through the model lookup. If FindPartOf returns null,
                // control falls through to the remaining type checks instead of returning.
                if (prepLine != null)
                {
                    NestedPart part = model.FindPartOf(prepLine);
                    if (part != null)
                    {
                        return part;
                    }
                }

                FeatureCurve featCurve = objDeleted as FeatureCurve;
                if (featCurve != null)
                {
                    NestedPart part = model.FindPartOf(featCurve);
                    if (part != null)
                    {
                        return part;
                    }
                }

                ScrewChannel scrhole = objDeleted as ScrewChannel;
                if (scrhole != null)
                {
                    NestedPart part = model.FindPartOf(scrhole);
                    if (part != null)
                    {
                        return part;
                    }
                }

                MillBoundary mb = objDeleted as MillBoundary;
                if (mb != null)
                {
                    NestedPart part = model.FindPartOf(mb);
                    if (part != null)
                    {
                        return part;
                    }
                }

                ImplantInterfaceCorner iic = objDeleted as ImplantInterfaceCorner;
                if (iic != null)
                {
                    NestedPart part = model.FindPartOf(iic);
                    if (part != null)
                    {
                        return part;
                    }
                }

                PonticPos pp = objDeleted as PonticPos;
                if (pp != null)
                {
                    NestedPart part = model.FindPartOf(pp);
                    if (part != null)
                    {
                        return part;
                    }
                }

                // From here on, each type carries its own NestedPart reference, which is returned
                // as is; that reference may itself be null.
                Connector con = objDeleted as Connector;
                if (con != null)
                {
                    return con.NestedPart;
                }

                SinterPin sp = objDeleted as SinterPin;
                if (sp != null)
                {
                    return sp.NestedPart;
                }
                SinterFrame fr = objDeleted as SinterFrame;
                if (fr != null)
                {
                    return fr.NestedPart;
                }

                PartTag pt = objDeleted as PartTag;
                if (pt != null)
                {
                    return pt.NestedPart;
                }
                LabeledTag lt = objDeleted as LabeledTag;
                if (lt != null)
                {
                    return lt.NestedPart;
                }

                SLMSupportStructure slS = objDeleted as SLMSupportStructure;
                if (slS != null)
                {
                    return slS.NestedPart;
                }
            }
            catch (Exception ex)
            {
                // The error is reported in a modal box and swallowed, so the delete command
                // continues with a null parent.
                InformationBox.Show(ex.Message, Globals.TranslatedAppName,
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            return null;
        }
        /// <summary>
        /// Collects the distinct NestedParts and their BlankModels from three sources:
        /// deletedObjects, the dictionary's parent keys, and the dictionary's child lists. cnts
        /// counts non-null entries in deletedObjects and in the child lists, but not the keys.
        /// Example: two Connectors in deletedObjects give cnts = 2, so suspension happens. A single
        /// PrepLine in one child list gives cnts = 1, so it does not.
        /// </summary>
        private static bool OnObjectsBeforeDelete(CommandContext cc, 
            List<IDeleteable> deletedObjects,
            Dictionary<DomainObject, List<IDeleteable>> parentsAndDeletedObjects, out 
                List<BlankModel> blankModels)
        {
            int cnts = 0;
            // Assigned before the try so the caller always receives a list, even if an exception
            // is caught below.
            blankModels = new List<BlankModel>();
            List<NestedPart> parts = new List<NestedPart>();

            try
            {
                if (deletedObjects != null)
                {
                    foreach (IDeleteable deleteable in deletedObjects)
                    {
                        if (deleteable == null)
                        {
                            continue;
                        }
                        cnts++;
                        NestedPart part = deleteable as NestedPart;
                        if (part != null)
                        {
                            // part.Model may be null; a null is then stored once and skipped by
                            // the null check in the suspension loop.
                            if(!blankModels.Contains(part.Model))
                            {
                                blankModels.Add(part.Model);
                            }
                            if (!parts.Contains(part))
                            {
                                parts.Add(part);
                            }
                        }
                    }
                }

                if (parentsAndDeletedObjects != null)
                {
                    foreach (DomainObject dobj in parentsAndDeletedObjects.Keys)
                    {
                        if (dobj == null)
                        {
                            continue;
                        }
                        NestedPart part = dobj as NestedPart;
                        if (part != null)
                        {
                            if (!blankModels.Contains(part.Model))
                            {
                                blankModels.Add(part.Model);
                            }
                            if (!parts.Contains(part))
                            {
                                parts.Add(part);
                            }
                        }
                        // The key comes from enumerating this same dictionary, so the lookup only
                        // fails to yield a list when the stored value is null.
                        List<IDeleteable> ideables;
                        if (parentsAndDeletedObjects.TryGetValue(dobj, out ideables))
                        {
                            if (ideables != null)
                            {
                                foreach (IDeleteable delObj in ideables)
                                {
                                    if (delObj == null)
                                    {
                                        continue;
                                    }
                                    cnts++;
                                    NestedPart partDel = delObj as NestedPart;
                                    if (partDel != null)
                                    {
                                        if (!blankModels.Contains(partDel.Model))
                                        {
                                            blankModels.Add(partDel.Model);
                                        }
                                        if (!parts.Contains(partDel))
                                        {
                                            parts.Add(partDel);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // we need to disable hd auto saving, this is a problem that
                // happens in nesting especially
                if(cnts > 1)
                {
                    // The models and parts lists are filled whatever the count, but nesting is
                    // disabled and dependent updates suppressed only here, when more than one
                    // object is being deleted.
                    foreach (BlankModel bm in blankModels)
                    {
                        if (bm == null)
                        {
                            continue;
                        }
                        bm.EnableNestingController(false);
                    }
                    foreach (NestedPart np in parts)
                    {
                        if (np == null)
                        {
                            continue;
                        }
                        np.UpdateDependents = false;
                    }

                    // True tells the caller that suspension took place. Single deletes and caught
                    // exceptions fall through to false, yet blankModels still holds whatever was
                    // gathered.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // If a BlankModel or NestedPart throws partway through the loops above, the ones
                // already switched off stay switched off until the after-delete handler runs.
                InformationBox.Show(ex.Message, Globals.TranslatedAppName,
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Restores what OnObjectsBeforeDelete suspended. It rebuilds the part list from the same
        /// three sources, without counting, and takes the models from the list that handler
        /// produced. It re-enables both even when nothing was suspended, so a single-object delete
        /// also ends with nesting controllers on and dependent updates on.
        /// </summary>
        private static bool OnObjectsAfterDelete(CommandContext cc,
            List<IDeleteable> deletedObjects,
            Dictionary<DomainObject, List<IDeleteable>> parentsAndDeletedObjects,
            List<BlankModel> blankModels)
        {
            // handle dependent updates here
            try
            {
                // The parts are rebuilt here rather than passed in, so the before and after
                // handlers must receive the same deletedObjects and dictionary to touch the same
                // parts.
                List<NestedPart> parts = new List<NestedPart>();

                if (deletedObjects != null)
                {
                    foreach (IDeleteable deleteable in deletedObjects)
                    {
                        if (deleteable == null)
                        {
                            continue;
                        }
                        NestedPart part = deleteable as NestedPart;
                        if (part != null)
                        {
                            if (!parts.Contains(part))
                            {
                                parts.Add(part);
                            }
                        }
                    }
                }

                if (parentsAndDeletedObjects != null)
                {
                    foreach (DomainObject dobj in parentsAndDeletedObjects.Keys)
                    {
                        if (dobj == null)
                        {
                            continue;
                        }
                        NestedPart part = dobj as NestedPart;
                        if (part != null)
                        {
                            if (!parts.Contains(part))
                            {
                                parts.Add(part);
                            }
                        }
                        List<IDeleteable> ideables;
                        if (parentsAndDeletedObjects.TryGetValue(dobj, out ideables))
                        {
                            if(ideables != null)
                            {
                                foreach (IDeleteable delObj in ideables)
                                {
                                    if(delObj == null)
                                    {
                                        continue;
                                    }
                                    NestedPart partDel = delObj as NestedPart;
                                    if(partDel != null)
                                    {
                                        if (!parts.Contains(partDel))
                                        {
                                            parts.Add(partDel);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A null list is tolerated, and then only the parts are restored.
                if(blankModels != null)
                {
                    foreach (BlankModel bm in blankModels)
                    {
                        if (bm == null)
                        {
                            continue;
                        }
                        bm.EnableNestingController(true);
                    }
                }
                // Setting UpdateDependents back to true happens after the nesting controllers are
                // re-enabled; both are done in one pass with no per-item checks beyond null.
                foreach (NestedPart np in parts)
                {
                    if (np == null)
                    {
                        continue;
                    }
                    np.UpdateDependents = true;
                }

                // True means all models and parts were restored; false only follows a caught
                // exception, after which some may remain disabled.
                return true;
            }

            catch (Exception ex)
            {
                InformationBox.Show(ex.Message, Globals.TranslatedAppName,
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Runs after the deletion with only the parent map. It creates one PartSaver per
        /// NestedPart key and autosaves it, which is the parent-level save that OnObjectToBeDeleted
        /// redirects to.
        /// </summary>
        private static void OnObjectsDeleted(CommandContext cc,
            Dictionary<DomainObject, List<IDeleteable>> parentsAndDeletedObjects)
        {
            // The null check sits outside the try because there is nothing to report; a null map
            // simply means no parents need saving.
            if(parentsAndDeletedObjects == null)
            {
                return;
            }
            try
            {
                foreach (DomainObject dobj in parentsAndDeletedObjects.Keys)
                {
                    if (dobj == null)
                    {
                        continue;
                    }
                    NestedPart part = dobj as NestedPart;
                    // Parents that are not NestedParts, such as ones returned for other object
                    // types, are skipped and get no autosave from this handler.
                    if(part == null)
                    {
                        continue;
                    }

                    // A new saver is created for each part; if one autosave throws, the loop ends
                    // and the remaining parents in the map are not saved.
                    PartSaver saver = new PartSaver(part);
                    saver.DoAutosave();
                }
            }
            catch (Exception ex)
            {
                // As in the other handlers, the message is shown with the translated application
                // name as the title and the exception is not rethrown.
                InformationBox.Show(ex.Message, Globals.TranslatedAppName,
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }
    }
}
