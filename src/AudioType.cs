/// <summary>
/// Named sounds for AudioManager.Play(AudioType). Each member names its clip, Resources/sounds/member.
/// </summary>
public enum AudioType
{
	ShieldLandShort,
	SwingSound,
	HammerSwing,
	SkullSpawn,
	SwordSwish,
	HeadOnFloor,
	SirenScreechMusic,
	Trumpeto,
	H2OSplash,
	HammerSoundLand,
	HammerSoundFail
}
