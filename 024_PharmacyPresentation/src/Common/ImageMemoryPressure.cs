// 2020-04-15: Patch BitmapImage memory issue (and GC pressure acumulation)

using System;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace Pharmacy.Presentation.Common
{
  /// <summary>
  /// Uses reflection to reach the static _totalMemory counter of WPF's internal
  /// MS.Internal.MemoryPressure class, looked up in the assembly that defines BitmapImage.
  /// </summary>
  public static class ImageMemoryPressure
  {
    private const string TotalMemoryFieldName = "_totalMemory";
    private const string MemoryPressureClassName = "MS.Internal.MemoryPressure";
    private static Type _memoryPressureType;

    /// <summary>
    /// The type is cached after the first successful lookup; a null result is looked up again on
    /// every access.
    /// </summary>
    private static Type MemoryPressureType => _memoryPressureType ??
                                              (_memoryPressureType =
                                                typeof(BitmapImage).Assembly.GetType(MemoryPressureClassName));

    private static FieldInfo TotalMemoryField => MemoryPressureType?.GetField(TotalMemoryFieldName,
                                                                                            BindingFlags.Static |
                                                                                            BindingFlags.NonPublic);

    public static void SuppressCollect()
    {
      try
      {
        var totalMemoryField = TotalMemoryField;
        // If the field is missing or not a long, or if any exception is thrown, the counter is
        // left untouched.
        if(totalMemoryField == null || totalMemoryField.FieldType != typeof(long)) return;
        // Half of long.MinValue (-4611686018427387904) puts the counter far below zero while
        // leaving room to subtract about as much again without wrapping.
        totalMemoryField.SetValue(null, long.MinValue / 2);
      }
      catch
      {
        /*ignore*/
      }
    }

    public static long GetTotalMemory()
    {
      // There are no null or type checks here, so this throws if the field can't be resolved.
      return (long) TotalMemoryField.GetValue(null);
    }
  }
}
