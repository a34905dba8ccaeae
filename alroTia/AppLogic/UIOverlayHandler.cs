/*
 * Applies property overrides read from an XML file to named WPF elements. InitUIOverlay loads
 * "<id>_fmUIComponents.xml" from the configured UI component folder into a list of UIOverlay
 * entries, each holding an element path, a property and a value. It also hooks two static events:
 * every loaded ExtendedWindow is walked to apply the entries, and StyleGlobals property requests
 * are answered from the same list by element name. The list is replaced only when a file with a
 * usable root loads, and errors are shown in a message box. Destroy removes the handlers, while
 * the loaded list stays.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using zalviNor.Window;
using zalviNor.Utilities;
using landaRex;
using zalviNor.Themes;
using InfoBox;

namespace alroTia.AppLogic
{
    public class UIOverlayHandler
    {
        private static UIOverlayHandler mInstance = null;
        public static UIOverlayHandler Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new UIOverlayHandler();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Starts empty, so applying overlays and GetProperty do nothing until a file has loaded.
        /// </summary>
        private List<UIOverlay> mUIOverlayCollection = new List<UIOverlay>(0);

        // private constructor to prevent external instantiation!
        private UIOverlayHandler()
        {
        }

        public void InitUIOverlay(string overlayID)
        {
            if (String.IsNullOrEmpty(overlayID))
            {
                return;
            }

            // hook up event handling
            StyleGlobals.GetProperty += new StyleGlobals.GetPropertyHandler(OnStyleGlobalsGetProperty);
            // Hooked before any file check, so the handlers stay attached even when no file
            // exists. Each call subscribes again, so two calls make each handler run twice per
            // event.
            ExtendedWindow.ExtendedWindowLoadedEvent += new ExtendedWindow.ExtendedWindowLoadedHandler(OnExtendedWindowLoaded);

            try
            {
                // read UI overlays
                string uiCompPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../config/" + alroTia.UserInterface.UserInterfaceBuilder.GetInstance().UIComponentPath);
                // A missing folder or file returns early and keeps the previous list.
                if (!Directory.Exists(uiCompPath))
                {
                    return;
                }
                string xUicFile = Path.Combine(uiCompPath, overlayID + "_fmUIComponents.xml");
                if (!File.Exists(xUicFile))
                {
                    return;
                }
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                xDoc.XmlResolver = null;
                xDoc.Load(xUicFile);
                if (xDoc.FirstChild == null)
                {
                    return;
                }
                // Uses the first top-level node that has children. This skips childless nodes such
                // as an XML declaration, and it must be an element.
                XmlNode xRoot = xDoc.FirstChild;
                while (xRoot != null && !xRoot.HasChildNodes)
                {
                    xRoot = xRoot.NextSibling;
                }
                if (xRoot == null || !xRoot.HasChildNodes || xRoot.NodeType != XmlNodeType.Element)
                {
                    return;
                }
                mUIOverlayCollection = new List<UIOverlay>(xRoot.ChildNodes.Count);
                foreach (XmlNode xNode in xRoot.ChildNodes)
                {
                    if (xNode == null || xNode.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    string sElement, sProperty, sValue;
                    // Child elements that lack any of the three attributes are skipped.
                    if (!XMLUtil.GetAttribute(xNode, "element", out sElement) ||
                        !XMLUtil.GetAttribute(xNode, "property", out sProperty) ||
                        !XMLUtil.GetAttribute(xNode, "value", out sValue))
                    {
                        continue;
                    }
                    mUIOverlayCollection.Add(new UIOverlay(sElement, sProperty, sValue));
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }

        private void OnExtendedWindowLoaded(ExtendedWindow sender)
        {
            CheckOverlayModifications(sender);
        }

        /// <summary>
        /// For each overlay, finds the element at the end of its dotted path under sender, converts
        /// the property and value text, and sets the value. An exception in one overlay is
        /// reported, and the loop moves on to the next overlay.
        /// </summary>
        public void CheckOverlayModifications(DependencyObject sender)
        {
            if (sender == null)
            {
                return;
            }
            if (mUIOverlayCollection == null || mUIOverlayCollection.Count == 0)
            {
                return;
            }
            //Element possible types - all DependencyProperties 
            //Property        possible types - Visibility, IsEnable, Width, Height, HorizontalAlignment, VerticalAlignment, Margin(Point,WPoints), Orientation, Background, Foreground, WindowState

            foreach (UIOverlay uiOverlay in mUIOverlayCollection)
            {
                if (uiOverlay == null)
                {
                    continue;
                }
                try
                {
                    // get all objects linked in the order given in the Path (e.g. Menu->MenuItem->...)
                    var path = uiOverlay.ElementPath;
                    if (path == null || path.Count == 0)
                    {
                        continue;
                    }
                    // Each path segment is looked up below the element found for the previous
                    // segment. For "MainMenu.File.Exit", MainMenu is searched from sender, File
                    // below MainMenu, and Exit below File.
                    DependencyObject o = sender;
                    DependencyObject oSection = null;

                    foreach (string elem in path)
                    {
                        if (String.IsNullOrEmpty(elem))
                        {
                            continue;
                        }

                        // reset path beginning with last found element
                        if (oSection != null)
                        {
                            o = oSection;
                        }

                        // look for logical child first (as it also might be that a menu is accessible via FindChild)
                        DependencyObject foundElement = null;

                        // check if sender is the element itself
                        if (o is FrameworkElement && ((FrameworkElement)o).Name.ToLowerInvariant() == elem.ToLowerInvariant())
                        {
                            // Names are compared without case, so a path may start with sender
                            // itself.
                            foundElement = o;
                        }

                        // find descendant as logical or visual child
                        if (foundElement == null)
                        {
                            // Logical children are searched first, then visual children, both
                            // through VisualUtil.
                            foundElement = VisualUtil.FindLogicalChild<DependencyObject>(o, elem);
                        }
                        if (foundElement == null)
                        {
                            foundElement = VisualUtil.FindChild<DependencyObject>(o, elem);
                        }
                        if (foundElement == null)
                        {
                            // If o is itself a context menu, the segment "graphiccontextmenu"
                            // matches that menu and makes it the main menu. Any other context menu
                            // is only registered, and the path stops there. This registration
                            // happens on every pass, so the same menu can be added to the list
                            // more than once.
                            if (o is ContextMenu && elem.ToLowerInvariant() == "graphiccontextmenu")
                            {
                                foundElement = o;
                                ContextMenuHandler.Instance.SetMainMenu(o as ContextMenu);
                            }
                            else if (o is ContextMenu)
                            {
                                ContextMenuHandler.Instance.AddContextMenu(o as ContextMenu);
                            }
                            else if (o is ItemsControl)
                            {
                                // Last resort: a direct MenuItem in o.Items whose Name matches,
                                // compared without case.
                                var itemCont = (o as ItemsControl);
                                if (itemCont != null)
                                {
                                    var itemCol = itemCont.Items;
                                    if (itemCol != null && itemCol.Count > 0)
                                    {
                                        foreach(var item in itemCol)
                                        {
                                            if (item != null)
                                            {
                                                var menuItem = item as MenuItem;
                                                if (menuItem != null && menuItem.Name.ToLowerInvariant() == elem.ToLowerInvariant())
                                                {
                                                    foundElement = menuItem;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // break path search if one link can not be found
                        if (foundElement == null)
                        {
                            // One missing segment drops the whole overlay.
                            oSection = null;
                            break;
                        }
                        // use found object as new root object for further search down the path
                        oSection = foundElement;
                    }

                    // no object could be found, jump to next overlay
                    if (oSection == null)
                    {
                        continue;
                    }

                    // get the dependency property named by the overlay
                    var prop = DependencyPropertyParser.GetDependencyPropertyFromString(uiOverlay.Property);
                    // no property found for the given string
                    if (prop == null)
                    {
                        continue;
                    }

                    var val = DependencyPropertyParser.GetValueFromDependencyProperty(uiOverlay.Value, prop);
                    // no corresponding value found for the given prop-val pair
                    if (val == null)
                    {
                        continue;
                    }

                    // Throws if the element cannot take this property or value type; the catch
                    // below reports it.
                    oSection.SetValue(prop, val);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Adapter with the signature the StyleGlobals event expects; it forwards to GetProperty.
        /// </summary>
        private bool OnStyleGlobalsGetProperty(string key, out string value)
        {
            value = null;
            return GetProperty(key, out value);
        }
        /// <summary>
        /// Returns the value of the first overlay whose whole Element string equals key, ignoring
        /// case. The overlay's property name plays no part, so key "MainMenu" matches only the
        /// element text "MainMenu", not "MainMenu.File".
        /// </summary>
        public bool GetProperty(string key, out string value)
        {
            value = null;
            if (mUIOverlayCollection != null)
            {
                foreach (UIOverlay uiOverlay in mUIOverlayCollection)
                {
                    if (uiOverlay != null && uiOverlay.Element.ToLowerInvariant() == key.ToLowerInvariant())
                    {
                        value = uiOverlay.Value;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each call removes one subscription of each handler.
        /// </summary>
        public void Destroy()
        {
            ExtendedWindow.ExtendedWindowLoadedEvent -= OnExtendedWindowLoaded;
            StyleGlobals.GetProperty -= OnStyleGlobalsGetProperty;
        }
    }

    /// <summary>
    /// Read-only triple of element path text, property name and value text, as read from one XML
    /// node.
    /// </summary>
    public class UIOverlay
    {
        private string mElement;
        private string mProperty;
        private string mValue;

        public string Element { get { return mElement; } }
        /// <summary>
        /// Built anew on each access from the pieces StringUtil.SeperateString returns for '.'; an
        /// empty Element gives an empty list.
        /// </summary>
        public List<string> ElementPath
        {
            get
            {
                List<string> path = new List<string>();
                if (!String.IsNullOrEmpty(Element))
                {
                    string[] elements = StringUtil.SeperateString(Element, '.');
                    if (elements != null && elements.Length > 0)
                    {
                        path.AddRange(elements);
                    }
                }
                return path;
            }
        }
        public string Property { get { return mProperty; } }
        public string Value { get { return mValue; } }

        public UIOverlay(string _element, string _property, string _value)
        {
            mElement = _element;
            mProperty = _property;
            mValue = _value;
        }
    }

}
