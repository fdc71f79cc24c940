/*
 * COM interop declarations for the Windows Shell Automation objects, covering just what the
 * folder-browse dialog needs. Writing "new Shell()" creates ShellClass through the CoClass
 * attribute, and BrowseForFolder on it shows the dialog and returns a Folder, or null if the user
 * cancels. A returned Folder that implements Folder2 gives its FolderItem through Self, and that
 * item's Path holds the chosen folder's file-system path. Each interface is bound to the shell's
 * interface ID through its Guid, so those values must not change.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Shell32
{
    /// <summary>
    /// Only Title is declared here. It has DispId 0, which makes it the default member named by
    /// DefaultMember.
    /// </summary>
    [ComImport, DefaultMember("Title"), Guid("BBCBDE60-C3FF-11CE-8350-444553540000")]
    public interface Folder
    {
        [DispId(0)]
        string Title { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("FAC32C80-CBE4-11CE-8350-444553540000"), DefaultMember("Name")]
    public interface FolderItem
    {
        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Path is read-only here, while Name above can be both read and written.
        /// </summary>
        [DispId(0x60020004)]
        string Path { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Adds Self, the FolderItem for this folder, which reaches the Path that Folder alone lacks.
    /// </summary>
    [ComImport, DefaultMember("Title"), Guid("F0D2D8EF-3890-11D2-BF8B-00C04FB93661")]
    public interface Folder2 : Folder
    {
        [DispId(0)]
        new string Title { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x60030000)]
        FolderItem Self { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// This interface has the same Guid as Shell below, so both ask COM for the same interface ID.
    /// </summary>
    [ComImport, Guid("286E6F1B-7113-4355-9562-96B7E9D64C54")]
    public interface IShellDispatch6 : IShellDispatch5
    {
        /// <summary>
        /// Hwnd is the owner window handle passed as an int. Options is a bit mask of dialog flags.
        /// RootFolder may be left out, or given as a path string or a special-folder number, and is
        /// marshalled as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Folder BrowseForFolder([In] int Hwnd, [In, MarshalAs(UnmanagedType.BStr)] string Title, [In] int Options, [Optional, In, MarshalAs(UnmanagedType.Struct)] object RootFolder);
    }

    /// <summary>
    /// The shell dispatch interface that IShellDispatch6 extends; none of its own members are
    /// called here.
    /// </summary>
    [ComImport, Guid("866738B9-6CF2-4DE8-8767-F794EBE74F4E")]
    public interface IShellDispatch5
    {
    }

    /// <summary>
    /// The Shell.Application object: "new Shell()" creates the ShellClass coclass and hands back
    /// its IShellDispatch6 interface.
    /// </summary>
    [ComImport, Guid("286E6F1B-7113-4355-9562-96B7E9D64C54"), CoClass(typeof(ShellClass))]
    public interface Shell : IShellDispatch6
    {
    }

    /// <summary>
    /// The registered Shell.Application class.
    /// </summary>
    [ComImport, Guid("13709620-C279-11CE-A49E-444553540000"), ClassInterface(ClassInterfaceType.None)]
    public class ShellClass
    {
    }
}
