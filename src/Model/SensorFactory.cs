/*
 * Produce turns a PortConfig into the matching NmeaSensor subclass. GPS and Generic each map to
 * one class. VelvaVio branches on the start of SensorId, and any other manufacturer value throws.
 */
using System;

using OceanView.Model;
using OceanView.Model.VelvaVio;


namespace OceanView.Model
{
    #region Sensor Factory



    /// <summary>
    /// Picks the sensor class from the manufacturer and, for VelvaVio, from the ID prefix.
    /// </summary>
    public static class SensorFactory
    {
        #region methods
        public static NmeaSensor Produce(PortConfig config)
        {
            switch (config.Manufacturer )
            {
                case PortConfig.ManufacturerCode.VelvaVio:

                    // A null SensorId throws here. The prefixes are checked in order and the first
                    // match wins; unknown prefixes fall back to VelvaVioSensor.
                    if(config.SensorId.StartsWith("SDI-"))
                    {
                        // The SDI-, CO2-, OPB-, OPD-, OP-, HC- and TC- prefixes all yield SmartDi.
                        // "OP-" cannot match "OPB-" or "OPD-", so their order does not change the
                        // result.
                        return new SmartDi(config);
                    }
                    else if (config.SensorId.StartsWith("CO2-"))
                    {
                        return new SmartDi(config);
                    }
                    else if (config.SensorId.StartsWith("OPB-"))
                    {
                        return new SmartDi(config);
                    }
                    else if (config.SensorId.StartsWith("OPD-"))
                    {
                        return new SmartDi(config);
                    }
                    else if (config.SensorId.StartsWith("OP-"))
                    {
                        return new SmartDi(config);
                    }
                    else if (config.SensorId.StartsWith("HC-"))
                    {
                        return new SmartDi(config);
                    }
                    else if (config.SensorId.StartsWith("TC-"))
                    {
                        return new SmartDi(config);
                    }
                    else if (config.SensorId.StartsWith("NDI-"))
                    {
                        // NDI- and BMS- yield a plain VelvaVioSensor, the same class as the final
                        // fallback.
                        return new VelvaVioSensor(config);
                    }
                    else if (config.SensorId.StartsWith("BMS-")) 
                    {
                        return new VelvaVioSensor(config);
                    }
                     else if (config.SensorId.StartsWith("SMM-")) 
                    {
                        // SMM- and PP- both yield BatteryManagementSystem.
                        return new BatteryManagementSystem(config);
                    }
                    else if (config.SensorId.StartsWith("PP-"))
                    {
                        return new BatteryManagementSystem(config);
                    }
                    else if (config.SensorId.StartsWith("PMM-")) 
                    {
                        // PMM- gets its own power management sensor class.
                        return new PowerManagementModulSensor(config);
                    }
                    else if (config.SensorId.StartsWith("UDI-")) 
                    {
                        return new microDi(config);
                    }
                    else
                    {
                        return new VelvaVioSensor(config);
                    }


                case PortConfig.ManufacturerCode.GPS:

                        return new GPSNmeaSensor(config);
                        

                    
                case PortConfig.ManufacturerCode.Generic:
                    return new GenericNmeaSensor(config);
                default:
                    // Reached only for a manufacturer value outside the three enum members, such
                    // as an integer cast to the enum.
                    throw new ArgumentOutOfRangeException();
            }
            
        }
        #endregion
    }
    #endregion
}
