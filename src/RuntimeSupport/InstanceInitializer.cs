namespace RuntimeSupport
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

  internal partial class InstanceInitializer
    {
        // Fields
        private static bool initialized;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstanceInitializer()
        {
            RuntimeSupport.InstanceInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }
    }
}
