/*
 * Wraps a delegate that builds an output from an input. GameFiltererToViewFactory uses it to turn
 * a string into a WPF element, through a single shared Instance that is assigned only from inside
 * the assembly.
 */
using System;
using System.Windows;

namespace Playnite
{
    public abstract class ObjectFactory<TInput, TOutput>
    {
        private readonly Func<TInput, TOutput> getter;

        public ObjectFactory(Func<TInput, TOutput> getter)
        {
            this.getter = getter;
        }

        /// <summary>
        /// The input is ignored, and the same stored delegate is returned for every call.
        /// </summary>
        public Func<TInput, TOutput> GetObjectGetter(TInput input)
        {
            return this.getter;
        }

        public TOutput GetObject(TInput input)
        {
            return this.getter.Invoke(input);
        }
    }

    public class GameFiltererToViewFactory : ObjectFactory<string, FrameworkElement>
    {
        public static GameFiltererToViewFactory Instance
        {
            get;
            internal set;
        }

        public GameFiltererToViewFactory(Func<string, FrameworkElement> getter) : base(getter)
        {
        }
    }
}
