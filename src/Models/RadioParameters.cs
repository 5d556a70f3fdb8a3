/*
 * Maps the radio types rfmRx2 and rfmRx3 to serial port settings of 9600 and 115200 baud, both
 * with 8 data bits, one stop bit and no parity.
 */
using System.Collections.Generic;
namespace PCComm.Models
{
    public class RadioParameters
    {
        /// <summary>
        /// A public field filled once in the constructor. Its indexer throws KeyNotFoundException
        /// for any other radio type.
        /// </summary>
        public Dictionary<RadioTypeEnum, ComPortParameters> ParametersForRadioDictionary = new Dictionary<RadioTypeEnum, ComPortParameters>();

        public RadioParameters()
        {
            ParametersForRadioDictionary.Add(RadioTypeEnum.rfmRx2, new ComPortParameters
            {
                BaudRate = 9600,
                DataBits = 8,
                StopBits = System.IO.Ports.StopBits.One,
                Parity = System.IO.Ports.Parity.None
            });

            ParametersForRadioDictionary.Add(RadioTypeEnum.rfmRx3, new ComPortParameters
            { 
                BaudRate = 115200,
                DataBits = 8,
                StopBits = System.IO.Ports.StopBits.One,
                Parity = System.IO.Ports.Parity.None
            });
        }


        
    }
}
