/*
 * Answers selection and lock queries for commands by forwarding each call to the CommandContext
 * method of the same name. Every method first checks the context for null and then returns a
 * neutral answer instead of calling through: false for the boolean checks, default(T) or null for
 * single objects, and a new empty list for multi-object queries. SetSystemLock is the one member
 * that takes no context and fetches the current one from Globals itself. The class keeps no state,
 * so its methods can be called in any order.
 */
using System.Collections.Generic;
using Sylenix.Dental;
using fmGraphics.Commands;
using fmInterfaceController;
using fmNonObservables.commands;
using fmUtils;

namespace fmInterfaceBase.Commands {
    /// <summary>
    /// The attribute sits on the class and on every member, so each use points callers to the
    /// matching CommandContext method.
    /// </summary>
    [System.Obsolete("Use CommandContext.*(...) instead")]
    public class StatusUtil {

        #region Free Object Management

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool IsExactlyOneObjectSelected<T>(CommandContext cc) {
            if (cc == null) {
                return false;
            }
            return cc.IsExactlyOneObjectSelected<T>();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static T ExactlyOneObjectSelected<T>(CommandContext cc) {
            if (cc == null) {
                // default(T) is null for a reference type and the zero value for a value type, so
                // a null context gives the same result as an empty reference selection only when T
                // is a class.
                return default(T);
            }
            return cc.ExactlyOneObjectSelected<T>();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool IsAtLeastOneObjectSelected<T>(CommandContext cc) {
            if (cc == null) {
                return false;
            }
            return cc.IsAtLeastOneObjectSelected<T>();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static List<T> AtLeastOneObjectSelected<T>(CommandContext cc) {
            if (cc == null) {
                // A fresh empty list is returned rather than null, so callers can loop over the
                // result without a null check. Each null-context call gets its own list, so
                // changing it affects no other caller.
                return new List<T>();
            }
            return cc.AtLeastOneObjectSelected<T>();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool IsExactlyOneFreeObjectSelected<T>(CommandContext cc) {
            // The free-object variants differ from the methods above only in which context method
            // they forward to. They handle a null context the same way.
            if (cc == null) {
                return false;
            }
            return cc.IsExactlyOneFreeObjectSelected<T>();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static T ExactlyOneFreeObjectSelected<T>(CommandContext cc) {
            if (cc == null) {
                return default(T);
            }
            return cc.ExactlyOneFreeObjectSelected<T>();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool IsAtLeastOneFreeObjectSelected<T>(CommandContext cc) {
            if (cc == null) {
                return false;
            }
            return cc.IsAtLeastOneFreeObjectSelected<T>();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static List<T> AtLeastOneFreeObjectSelected<T>(CommandContext cc) {
            if (cc == null) {
                return new List<T>();
            }
            return cc.AtLeastOneFreeObjectSelected<T>();
        }

        #endregion

        #region Blank

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool Blank_IsSelected(CommandContext cc) {
            if (cc == null) {
                return false;
            }
            // Index 0 is fixed here, so this wrapper can only ever ask about that position. Other
            // indexes need the context method called directly.
            return cc.Blank_IsSelected(0);
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static Blank Blank_Selected(CommandContext cc) {
            if (cc == null) {
                return null;
            }
            // This uses the same fixed index 0 as Blank_IsSelected, so the check and the fetch
            // look at the same position.
            return cc.Blank_Selected(0);
        }

        #endregion Blank

        #region Machine

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool Machine_IsSelected(CommandContext cc) {
            if (cc == null) {
                return false;
            }
            return cc.Machine_IsSelected();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static Machinetool Machine_Selected(CommandContext cc) {
            if (cc == null) {
                return null;
            }
            return cc.Machine_Selected();
        }
        #endregion Machine

        #region Fixture

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool Fixture_IsSelected(CommandContext cc) {
            if (cc == null) {
                return false;
            }
            return cc.Fixture_IsSelected();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static Fixture Fixture_Selected(CommandContext cc) {
            if (cc == null) {
                return null;
            }
            return cc.Fixture_Selected();
        }

        #endregion Fixture

        #region Material
        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool Material_IsSelected(CommandContext cc) {
            if (cc == null) {
                return false;
            }
            return cc.Material_IsSelected();
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static Material Material_Selected(CommandContext cc) {
            if (cc == null) {
                return null;
            }
            return cc.Material_Selected();
        }

        #endregion

        #region SystemLock

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool SetSystemLock(bool locked) {
            // The context is looked up from Globals at call time. If none is available, no lock
            // call is made and false is returned.
            CommandContext cc = Globals.GetCommandContext();
            if (cc == null) {
                return false;
            }
            return cc.SetSystemLock(locked);
        }

        [System.Obsolete("Use CommandContext.*(...) instead")]
        public static bool IsSystemLockPresent(CommandContext cc) {
            if (cc == null) {
                return false;
            }
            // A null context reports that no lock is present, which matches the false that
            // SetSystemLock returns when no context exists.
            return cc.IsSystemLockPresent();
        }
        #endregion
    }
}
