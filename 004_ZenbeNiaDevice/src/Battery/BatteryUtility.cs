using System;
using System.Threading;

namespace ZenbeNia.Device.Battery
{
    /// <summary>
    /// 电池监测. Polls PosModule.SpGetBatState, which returns the power source (0 battery,
    /// 1 AC, negative on failure) and writes the charge in percent; each 20% is one band.
    /// </summary>
    public class BatteryUtility
    {
        private static BatteryUtility _instance;
        private BatvalueEnum batValue;
        private PowerStatus status;
        private Timer timer;

        public event BatteryValueHandler BatteryChanged;
        public event BatteryValueHandler BatteryCompleted;
        public event BatteryValueHandler LowBattery;

        private BatteryUtility()
        {
            Read();
            timer = new Timer(Check, null, 5000, 5000);
        }

        public static BatteryUtility CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new BatteryUtility();
            }
            return _instance;
        }

        public BatvalueEnum BatteryValue
        {
            get { return batValue; }
        }

        public PowerStatus Powerstatus
        {
            get { return status; }
        }

        private void Read()
        {
            uint percent = 0;
            int power = PosModule.SpGetBatState(ref percent);
            status = power < 0 ? PowerStatus.None : (PowerStatus)power;
            batValue = power < 0 ? BatvalueEnum.None : (BatvalueEnum)Math.Min(5, (percent + 19) / 20);
        }

        /// <summary>
        /// Raises one event per change: BatteryCompleted on reaching Full on AC, LowBattery on
        /// falling to xLow on battery, otherwise BatteryChanged.
        /// </summary>
        private void Check(object obj)
        {
            BatvalueEnum oldValue = batValue;
            PowerStatus oldStatus = status;
            Read();
            if (oldValue == batValue && oldStatus == status)
            {
                return;
            }
            BatteryValueHandler handler = BatteryChanged;
            if (status == PowerStatus.AC && batValue == BatvalueEnum.Full)
            {
                handler = BatteryCompleted;
            }
            else if (status == PowerStatus.Battery && batValue == BatvalueEnum.xLow && oldValue != BatvalueEnum.xLow)
            {
                handler = LowBattery;
            }
            if (handler != null)
            {
                handler(batValue, status);
            }
        }
    }
}
