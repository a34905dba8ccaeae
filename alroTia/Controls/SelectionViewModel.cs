/*
 * View model of the selection tree, where Collection holds one SelectionTypeItem per type, each
 * with its selected objects. It follows three sources of change. Changes of the global object
 * selection are passed on through ObjectSelectionChangedEvent. ObjectRemoved, from the current
 * domain model and from each NestedPart in the tree and its Part, prunes matching entries from
 * Collection. A blank model change moves the model subscription to the command context's current
 * model. OnLoaded must run before anything is received, and Destroy undoes the subscriptions.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using Sylenix.Dental;

namespace alroTia.Controls
{
    public class SelectionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Collection starts empty and non-null, so the traversals below work before anything is
        /// added.
        /// </summary>
        public SelectionViewModel()
        {
            mCollection = new ObservableCollection<SelectionTypeItem>();
        }

        /// <summary>
        /// Registers for global events, then binds to the current model at once instead of waiting
        /// for the first blank model change. The null argument is accepted because
        /// BlankModelChanged reads the model from the command context.
        /// </summary>
        public void OnLoaded()
        {
            RegisterEvents();

            // Treeview Bindings to DomainModel-Events
            this.BlankModelChanged(null);
        }

        /// <summary>
        /// Undoes the subscriptions made by OnLoaded and by selection updates. The contents of
        /// Collection stay as they are.
        /// </summary>
        public void Destroy()
        {
            DeregisterEvents();

            //Models
            this.UnbindFromObjectRemovedEvent(mBoundModel);
            
            //SelectionObjects
            UnbindFromSelectionObjectRemovedEvent();
        }
        
        #region Bindings and Events
        private void RegisterEvents()
        {
            // If the selection is null, no selection events are received from this registration.
            var selection = Globals.GetInstance().ObjectSelection;
            if (selection != null)
                selection.Changed += new ChangedHandler(ObjectSelection_Changed);

            // app blank changes need other event bindings
            var appEvents = alroTia.AppLogic.AppEvents.GetInstance();

            appEvents.DeregisterBlankModelChanged(BlankModelChanged);
            appEvents.RegisterBlankModelChanged(BlankModelChanged);
        }
        private void DeregisterEvents()
        {
            var selection = Globals.GetInstance().ObjectSelection;
            if (selection != null)
                selection.Changed -= new ChangedHandler(ObjectSelection_Changed);

            // app blank changes need other event bindings
            var appEvents = alroTia.AppLogic.AppEvents.GetInstance();
            appEvents.DeregisterBlankModelChanged(BlankModelChanged);
        }
        #endregion

        #region Properties
        private string mHeader;

        public string Header
        {
            get { return mHeader; }
            set
            {
                // Raises PropertyChanged only when the value actually changes; Collection follows
                // the same rule.
                if (mHeader != value)
                {
                    mHeader = value;
                    this.NotifyPropertyChanged("Header");
                }
            }
        }

        private ObservableCollection<SelectionTypeItem> mCollection;

        public ObservableCollection<SelectionTypeItem> Collection
        {
            get { return mCollection; }
            set 
            {
                // Replacing the collection does not move the NestedPart subscriptions.
                // ObjectSelection_Changed rebinds to whatever Collection holds after its listeners
                // have run.
                if (mCollection != value)
                {
                    mCollection = value;
                    this.NotifyPropertyChanged("Collection");
                }
            }
        }
        #endregion

        #region Events
        public delegate void ObjectSelectionChangedHandler(Sylenix.Dental.ObjectSelection selection);
        /// <summary>
        /// Raised after the old per-object subscriptions are dropped and before new ones are made,
        /// so listeners may replace or refill Collection.
        /// </summary>
        public event ObjectSelectionChangedHandler ObjectSelectionChangedEvent;
        /// <summary>
        /// Ignores senders that are not an ObjectSelection. Unbinding covers the items present
        /// before the listeners run, rebinding covers those present after, and the finally block
        /// rebinds even if a listener throws.
        /// </summary>
        private void ObjectSelection_Changed(object pSender)
        {
            if (pSender == null)
                return;

            ObjectSelection selection = pSender as ObjectSelection;

            if (selection == null)
                return;

            try
            {
                this.UnbindFromSelectionObjectRemovedEvent();
                if (this.ObjectSelectionChangedEvent != null)
                    this.ObjectSelectionChangedEvent(selection);
            }
            finally
            {
                this.BindToSelectionObjectRemovedEvent();
            }
        }

        /// <summary>
        /// The model whose ObjectRemoved currently carries this view model's handler. It is kept so
        /// the same model can be unbound later, even after the command context has moved on.
        /// </summary>
        private DomainModel mBoundModel;

        /// <summary>
        /// The previously bound model is unbound first. The finally block makes sure the new model
        /// is bound even if unbinding throws.
        /// </summary>
        private void BlankModelChanged(BlankModel newModel)
        {
            try
            {
                // unbind old model
                this.UnbindFromObjectRemovedEvent(mBoundModel);
            }
            finally
            {
                // bind new model
                mBoundModel = Globals.GetInstance().GetCommandContext().Model;
                this.BindToObjectRemovedEvent(mBoundModel);
            }
        }

        #region DomainObjects

        private void BindToObjectRemovedEvent(DomainModel model)
        {
            if (model != null)
                model.ObjectRemoved += new ObjectRemovedHandler(OnObjectRemoved);
        }
        private void UnbindFromObjectRemovedEvent(DomainModel model)
        {
            if(model != null)
                model.ObjectRemoved -= new ObjectRemovedHandler(OnObjectRemoved);
        }
        #endregion

        #region SelectionObjects

        /// <summary>
        /// Subscribes both each NestedPart and its Part, so a removal reported by either reaches
        /// OnObjectRemoved; NestedParts without a Part are skipped entirely. This traversal must
        /// mirror UnbindFromSelectionObjectRemovedEvent, or handlers stay attached.
        /// </summary>
        private void BindToSelectionObjectRemovedEvent()
        {
            if (this.Collection == null || this.Collection.Count == 0)
                return;

            foreach (var typeItem in this.Collection)
            {
                if (typeItem != null &&
                    typeItem.Items != null && typeItem.Items.Count > 0)
                {
                    foreach (var item in typeItem.Items)
                    {
                        if (item != null && item.ItemObject != null &&
                            item.ItemObject is NestedPart)
                        {
                            NestedPart nest = item.ItemObject as NestedPart;
                            if (nest != null && nest.Part != null)
                            {
                                nest.ObjectRemoved += new ObjectRemovedHandler(OnObjectRemoved);
                                nest.Part.ObjectRemoved += new ObjectRemovedHandler(OnObjectRemoved);
                            }
                        }
                    }
                }
            }
        }
        private void UnbindFromSelectionObjectRemovedEvent()
        {
            if (this.Collection == null || this.Collection.Count == 0)
                return;

            foreach (var typeItem in this.Collection)
            {
                if (typeItem != null &&
                    typeItem.Items != null && typeItem.Items.Count > 0)
                {
                    foreach (var item in typeItem.Items)
                    {
                        if (item != null && item.ItemObject != null &&
                            item.ItemObject is NestedPart)
                        {
                            NestedPart nest = item.ItemObject as NestedPart;
                            if (nest != null && nest.Part != null)
                            {
                                nest.ObjectRemoved -= new ObjectRemovedHandler(OnObjectRemoved);
                                nest.Part.ObjectRemoved -= new ObjectRemovedHandler(OnObjectRemoved);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called for removals from the bound model, a NestedPart or its Part. Each type group
        /// whose ItemType matches the removed object under CommonUtil.IsFromBaseType loses the
        /// first child wrapping exactly that instance, using reference comparison.
        /// </summary>
        private void OnObjectRemoved(object parent, object removedObject)
        {
            if (removedObject == null)
                return;

            if (this.Collection != null && this.Collection.Count > 0)
            {
                SelectionTypeItem removeTypeItem = null;

                foreach (var typeItem in this.Collection)
                {
                    // has items and type is a child object
                    if (typeItem != null &&
                        typeItem.Items != null &&
                        landaRex.CommonUtil.IsFromBaseType(typeItem.ItemType, removedObject))
                    {
                        // Remembers the last matching group. After the loop, only that group is
                        // removed from Collection, and only if it has no children left; doing this
                        // outside the loop keeps Collection from changing while it is enumerated.
                        removeTypeItem = typeItem;

                        SelectionObjectItem removeSelectionItem = null;

                        // find one in the selection list for the item
                        foreach (var selectionItem in typeItem.Items)
                        {
                            if (selectionItem != null &&
                                selectionItem.ItemObject != null && selectionItem.ItemObject == removedObject)
                            {
                                removeSelectionItem = selectionItem;
                                // Breaking out before the Remove keeps Items from being changed
                                // while it is enumerated.
                                break;
                            }
                        }

                        // remove selection item
                        if (removeSelectionItem != null)
                            typeItem.Items.Remove(removeSelectionItem);
                    }
                }

                // remove selection type item if no other items left in list
                if (removeTypeItem != null && removeTypeItem.Items != null &&
                    removeTypeItem.Items.Count == 0)
                    this.Collection.Remove(removeTypeItem);
            }
        }

        #endregion

        #endregion

        #region INotifyPropertyChanged Interface
        //---------------------------------------------------------------------
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Interface

        //---------------------------------------------------------------------

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
