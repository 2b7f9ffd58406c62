namespace Belrilin {
  /// <summary>The data.systemflags values: 0 detect, 1 below the MDL, 2 below the MDL and PQL.</summary>
  public enum sysFlag : byte { ND = 0, LT_MDL = 1, LT_MDL_PQL = 2 }
}
