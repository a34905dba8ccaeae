/*
 * Stand-in for SharpGL.WPF.OpenGLControl: raises OpenGLInitialized once it is loaded, OpenGLDraw 20
 * times a second while loaded, and Resized with its size; it shows an empty area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SharpGL.WPF
{
    public delegate void OpenGLRoutedEventHandler(object sender, OpenGLEventArgs args);

    public class OpenGLEventArgs : RoutedEventArgs
    {
        public OpenGLEventArgs(OpenGL gl)
        {
            OpenGL = gl;
        }

        public OpenGL OpenGL { get; }
    }

    public class OpenGLControl : UserControl
    {
        private readonly DispatcherTimer mTimer = new DispatcherTimer();
        private bool mInitialized;

        public event OpenGLRoutedEventHandler OpenGLInitialized;
        public event OpenGLRoutedEventHandler OpenGLDraw;
        public event SizeChangedEventHandler Resized;

        public OpenGLControl()
        {
            mTimer.Interval = TimeSpan.FromMilliseconds(50);
            mTimer.Tick += (s, e) => OpenGLDraw?.Invoke(this, new OpenGLEventArgs(OpenGL));
            Loaded += (s, e) =>
            {
                if (!mInitialized)
                {
                    mInitialized = true;
                    OpenGLInitialized?.Invoke(this, new OpenGLEventArgs(OpenGL));
                }
                mTimer.Start();
            };
            Unloaded += (s, e) => mTimer.Stop();
            SizeChanged += (s, e) => Resized?.Invoke(this, e);
        }

        public OpenGL OpenGL { get; } = new OpenGL();

        /// <summary>
        /// Renders at this size whatever room the control has.
        /// </summary>
        public void UseForcedSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public void DisableForcedSize()
        {
            Width = double.NaN;
            Height = double.NaN;
        }
    }
}
