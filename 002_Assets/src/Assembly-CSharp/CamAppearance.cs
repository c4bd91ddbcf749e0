/// <summary>
/// Two camera looks; CameraPivot.unTrans sets appearance back to firstPerson.
/// </summary>
public enum CamAppearance { firstPerson, angled }
