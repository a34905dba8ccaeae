/*
 * Pairs a localized message with a bool-returning callback, both fixed at construction.
 */
using System;
using Sylenix.Utils;

namespace telvaVo
{
    public sealed class UserOption {
        public LocString Message { get; }
        public Func<bool> Callback { get; }
        public UserOption(LocString message, Func<bool> callback) {
            Message  = message;
            Callback = callback;
        }
    }
}
