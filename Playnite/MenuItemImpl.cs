/*
 * Models a menu entry whose children come either from a fixed list or from a callback run on
 * demand, and whose action is either synchronous or asynchronous; each constructor fills at most
 * one of these sources. InvokeAsync and GetChildren only dispatch to whatever was supplied. Name,
 * Icon and IsChecked are observable properties generated from their fields, so changes made after
 * construction raise notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Playnite
{
    [WrapClass]
    public partial class MenuItemImpl : ObservableObject
    {
        /// <summary>
        /// No constructor sets both actions; the name-only and children constructors leave both
        /// null.
        /// </summary>
        private readonly Action<InvokeAsyncArgs> invokeAction;
        private readonly Func<InvokeAsyncArgs, Task> invokeAsyncAction;

        [ObservableProperty]
        private string name;
        [ObservableProperty]
        private UIIcon icon;
        [ObservableProperty]
        private bool? isChecked;
        public List<MenuItemImpl> Children { get; }
        public Func<GetChildrenArgs, IEnumerable<MenuItemImpl>> ChildrenAction { get; }

        /// <summary>
        /// Declared before Separator because static initializers run in text order; if the two were
        /// swapped, Separator would be built with a null name.
        /// </summary>
        public static readonly string SeparatorId = "---";
        public static readonly MenuItemImpl Separator = new MenuItemImpl(SeparatorId);

        public class InvokeAsyncArgs
        {
            public MenuItemImpl Item { get; }

            public InvokeAsyncArgs(MenuItemImpl item)
            {
                Item = item;
            }
        }

        public class GetChildrenArgs
        {
            public GetChildrenArgs()
            {
            }
        }

        public MenuItemImpl(string name)
        {
            this.name = name;
        }

        public MenuItemImpl(
            string name,
            IEnumerable<MenuItemImpl> children)
        {
            this.name = name;
            // ToList copies the sequence once, so later changes to the source don't reach
            // Children; a null sequence throws here.
            Children = children.ToList();
        }

        public MenuItemImpl(string name, Func<GetChildrenArgs, IEnumerable<MenuItemImpl>> childrenAction)
        {
            this.name = name;
            this.ChildrenAction = childrenAction;
        }

        public MenuItemImpl(
            string name,
            Func<InvokeAsyncArgs, Task> invokeAsyncAction,
            bool? isChecked = null,
            UIIcon icon = null)
        {
            this.name = name;
            this.icon = icon;
            this.isChecked = isChecked;
            this.invokeAsyncAction = invokeAsyncAction;
        }

        public MenuItemImpl(
            string name,
            Action<InvokeAsyncArgs> invokeAction,
            bool? isChecked = null,
            UIIcon icon = null)
        {
            this.name = name;
            this.icon = icon;
            this.isChecked = isChecked;
            this.invokeAction = invokeAction;
        }

        [WrapMethod]
        public async Task InvokeAsync(InvokeAsyncArgs args)
        {
            // With neither action set, the returned task completes without doing anything.
            if (invokeAction != null)
            {
                invokeAction(args);
            }
            else if (invokeAsyncAction != null)
            {
                await invokeAsyncAction(args);
            }
        }

        [WrapMethod]
        public IEnumerable<MenuItemImpl> GetChildren(GetChildrenArgs args)
        {
            // Returns null, not an empty sequence, when no callback was given; the fixed Children
            // list is never consulted here.
            return ChildrenAction?.Invoke(args);
        }
    }
}
