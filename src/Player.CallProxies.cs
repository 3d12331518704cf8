/*
 * Static forwarding helpers that take loosely typed object arguments, cast each one to a concrete
 * type and pass it to a single member. The types are string, FileInfo, Player, IDownloadModel or
 * HttpBaseModel, and the members are file-system, string, player or download-model calls whose
 * results are returned unchanged. Each helper is marked NoInlining, so the JIT keeps it as a
 * separate call. They share no state and need no call order. An argument of the wrong type raises
 * InvalidCastException at the cast.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using DownloadService;

namespace MPlayer
{
    public partial class Player : UserControl, IPlayerEvents
    {
        private sealed partial class CallProxies
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool DirectoryExists(object path)
            {
                // A null path casts to null, and Directory.Exists then returns false rather than
                // throwing.
                return Directory.Exists((string)path);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CreateDirectory(object path)
            {
                return Directory.CreateDirectory((string)path);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetLength(object text)
            {
                // Null text throws NullReferenceException here, and Length counts UTF-16 code
                // units.
                return ((string)text).Length;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Substring(object text, int start)
            {
                // Start must lie between 0 and Length, and start equal to Length gives an empty
                // string; for example "abc" from 3 gives "".
                return ((string)text).Substring(start);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool NotEquals(object left, object right)
            {
                // Compares by value, so two separate instances holding the same characters give
                // false, as does null against null.
                return (string)left != (string)right;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Concat(object first, object second)
            {
                // string.Concat treats a null argument as empty, so Concat(null, "a") gives "a".
                return string.Concat((string)first, (string)second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool FileExists(object path)
            {
                return File.Exists((string)path);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static long GetFileLength(object fileInfo)
            {
                return ((FileInfo)fileInfo).Length;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool SetConfig(object player, int nConfigId, object value)
            {
                return ((Player)player).SetConfig(nConfigId, (string)value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Downloadmode GetDownloadMode(object model)
            {
                return ((IDownloadModel)model).Dmode;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetSelectClearList(object model)
            {
                return ((IDownloadModel)model).SelectClearList;
            }

            /// <summary>
            /// Reading goes through IDownloadModel, but writing needs HttpBaseModel, so a model
            /// that only implements the interface throws InvalidCastException on set.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetSelectClearList(object model, int value)
            {
                ((HttpBaseModel)model).SelectClearList = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsSubtitle(object model)
            {
                return ((IDownloadModel)model).Issubtitle;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsSubtitle(object model, bool value)
            {
                ((HttpBaseModel)model).Issubtitle = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void Open(object player, object model, int top)
            {
                ((Player)player).Open((IDownloadModel)model, top);
            }
        }
    }
}
