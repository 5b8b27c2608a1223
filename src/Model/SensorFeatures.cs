namespace OceanView.Model
{
    /// <summary>
    /// Marks a telegram that belongs to the battery management system.
    /// </summary>
    public interface IHasBatteryManagementSystem
    {
    }

    /// <summary>
    /// Marks a sensor with a real time clock.
    /// </summary>
    public interface IHasSystemClock
    {
    }

    /// <summary>
    /// Marks a sensor with an alarm timer.
    /// </summary>
    public interface IHasAlarmTimer
    {
    }

    /// <summary>
    /// Marks a sensor with a power management module (power timer, power off).
    /// </summary>
    public interface IHasPowerManagementModule
    {
    }

    /// <summary>
    /// Marks a sensor with a file system (configuration files).
    /// </summary>
    public interface IHasFileSystem
    {
    }
}
