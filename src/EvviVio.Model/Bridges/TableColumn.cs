/*
 * Describes one table column as a set of schema attributes kept in private fields. Only Name has a
 * getter; every other property is write-only, so its value can be read only inside this class.
 */
using System.Runtime.CompilerServices;

namespace EvviVio.Model.Bridges {
  public class TableColumn {
    #region attributes
    string name;
    string type;
    int length;
    int precision;
    int scale;
    bool nullable;
    bool identity;
    bool primaryKey;
    string defaultValue;
    #endregion
    #region schema
    public string Name {
      get => name;
      // NoInlining stops the JIT from inlining this setter, so each assignment stays a real method
      // call, as with the other accessors here.
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { name = value; }
    }
    public string Type {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { type = value; }
    }
    public int Length {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { length = value; }
    }
    public int Precision {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { precision = value; }
    }
    public int Scale {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { scale = value; }
    }
    public bool Nullable {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { nullable = value; }
    }
    public bool Identity {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { identity = value; }
    }
    public bool PrimaryKey {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { primaryKey = value; }
    }
    public string DefaultValue {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { defaultValue = value; }
    }
    #endregion
    /// <summary>
    /// The empty constructor leaves every field at its default (null, zero or false) until a setter
    /// runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableColumn() {
    }
  }
}
