namespace ModuleSupport
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Reflection;

    internal partial class ModuleHandleResolver
    {
        // Fields
        internal static ModuleHandle moduleHandle;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleHandleResolver()
        {
            RuntimeSupport.InstanceInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModuleHandleResolver()
        {
            moduleHandle = GetModuleHandle(((object[]) GetModules(GetTypeFromHandle(typeof(ModuleHandleResolver).TypeHandle).Assembly))[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object e)
        {
            return ((Assembly) e).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object e)
        {
            return ((Module) e).ModuleHandle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
    }
}
