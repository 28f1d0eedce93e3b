/*
 * Carries the source address, target name, context and a replaceable tag for a navigation that
 * handlers may cancel through the inherited Cancel flag.
 */
#region

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Framework;

#endregion

namespace App.Navigation {
    internal class NavigationCancelEventArgs : CancelEventArgs {
        private Uri source;


        private string targetName;

        private NavigationContext context;

        private object tag;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Uri Source() {
            return source;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string TargetName() {
            return targetName;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigationContext Context() {
            return context;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Tag() {
            return tag;
        }


        /// <summary>
        /// Replaces the tag supplied to the constructor; the other three values have no setter and
        /// stay fixed after construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTag(object o) {
            tag = o;
        }


        /// <summary>
        /// The first argument becomes the tag, not the source; s, u and x fill source, target name
        /// and context in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigationCancelEventArgs(object o, Uri s, string u, NavigationContext x) {
            source = s;
            targetName = u;
            context = x;
            tag = o;
        }
    }
}
