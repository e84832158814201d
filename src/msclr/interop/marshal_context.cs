/*
 * Gives native calls temporary unmanaged data and releases it on Dispose. UnicodeStringHandle
 * copies a string into unmanaged UTF-16 memory and writes that pointer to the caller's location.
 * NativeBuffer hands its pointer to Module1.freeBuffer. marshal_context disposes each IDisposable
 * in its list. A pointer obtained here stays valid only until its owner is disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// May hold any object, but Dispose releases only the entries that implement IDisposable.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void DisposeCleanUpList()
        {
            IDisposable disposable;
            object current = null;
            var enumerator = (this._clean_up_list).GetEnumerator();
            // Entries are disposed front to back, in the order they were added.
            while (enumerator.MoveNext())
            {
                current = enumerator.Current;
                disposable = current as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing is released, so entries are freed only through
            // Dispose().
            if (disposing)
            {
                DisposeCleanUpList();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Wraps a native buffer pointer that is released through Module1.freeBuffer on dispose.
    /// </summary>
    internal class NativeBuffer : context_node_base, IDisposable
    {
        unsafe private sbyte* _ptr;

        private void DisposeBuffer()
        {
            FreeBuffer();
        }

        unsafe private void FreeBuffer()
        {
            Module1.freeBuffer(_ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Either value of disposing ends in FreeBuffer, so the buffer is released on both
            // paths.
            if (disposing)
            {
                DisposeBuffer();
                return;
            }
            FreeBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class UnicodeStringHandle : context_node_base, IDisposable
    {
        private IntPtr _ip;

        unsafe public UnicodeStringHandle(char** _to_object, string _from_object)
        {
            // The copy is null-terminated; a null string gives IntPtr.Zero, so the caller's
            // pointer becomes null.
            IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
            this._ip = ip;
            *_to_object = (char*)this._ip.ToPointer();
        }

        private void DisposeString()
        {
            FreeString();
        }

        private void FreeString()
        {
            // Skips a zero pointer, which a null source string produced.
            if (this._ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this._ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeString();
                return;
            }
            FreeString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
