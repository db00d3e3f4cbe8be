// The platform, store, device and graphics quality the game runs on; Locks sets them at start.
public enum OS { Android, iOS }

public enum Store { GooglePlay, Amazon }

public enum Device { AndroidPhone, AndroidTablet, iPhone, iPad }

public enum Quality { Lowest, Low, Medium, High, Highest }

/// <summary>
/// The plane lock statuses that count as unlocked; the other statuses are locks.
/// </summary>
public static class LOCKSTATUS
{
    public const int OFF = 0;
    public const int FREE_RENTAL = 4;
}
