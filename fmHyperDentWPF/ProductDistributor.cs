using System;
using System.Linq;
using System.Reflection;
using alroTia.UserInterface;
using fmHyperDentWPF.AppLogic;

namespace fmHyperDentWPF
{
    /// <summary>
    /// What makes one WPF program of the family its product: the folder of its UI components
    /// (menus and toolbars) and its handler for loading objects. A program creates its own
    /// distributor once; Init reads the user interface and sets up the handler.
    /// </summary>
    public class ProductDistributor
    {
        public static ProductDistributor Instance { get; private set; }

        public ProductDistributor()
        {
            Instance = this;
        }

        /// <summary>
        /// The UI component folder below config/, ending in a separator.
        /// </summary>
        public string UIComponentPath { get { return OnGetUIComponentPath() ?? string.Empty; } }

        protected virtual string OnGetUIComponentPath()
        {
            return string.Empty;
        }

        /// <summary>
        /// Reads the menus and toolbars of the product's UI components and creates its load
        /// handler.
        /// </summary>
        public void Init()
        {
            UserInterfaceBuilder.GetInstance().Init(UIComponentPath);
            LoadObjectHandler.Instance = OnCreateLoadObjectHandler();
        }

        /// <summary>
        /// The program's own load handler: the LoadObjectHandler type of the program's assembly
        /// with its CreateHandler factory; the plain handler when it has none.
        /// </summary>
        protected virtual LoadObjectHandler OnCreateLoadObjectHandler()
        {
            Type handlerType = GetType().Assembly.GetTypes()
                .FirstOrDefault(t => t.IsSubclassOf(typeof(LoadObjectHandler)) && t.GetMethod("CreateHandler", BindingFlags.Public | BindingFlags.Static) != null);
            if (handlerType != null)
            {
                return (LoadObjectHandler)handlerType.GetMethod("CreateHandler", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
            }
            return new LoadObjectHandler();
        }
    }
}
