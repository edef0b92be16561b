using Entitas;
#pragma warning disable 1591
public sealed partial class UiEntity : Entity { }
#pragma warning restore 1591
