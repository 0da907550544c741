/*
 * Extends the shared logic settings with GPS simulation defaults: the simulator is on and starts
 * from a fixed position, course and speed, with a cap on course drift and an offset for GPS time.
 */
using GALBEVIK.Communication.Logic.Bluebox.Commands;

namespace GALBEVIK.Communication.Logic.Configurations
{
    public class TestCommLogicConfig : CommLogicConfig
    {
        /***********************************************************************************
         * CTOR
         ***********************************************************************************/
        public TestCommLogicConfig()
        {
            UseGPSSimulator = true;

            InitGPSData = new GPSData()
            {
                Latitude = 39f,
                Longitude = -9f,
                COG = 300f,
                SOG = 20f
            };

            MaxCourseShiftDegrees = 3.6;

            AddMinutesToGPSTime = 0;
        }

        /// <summary>
        /// Fixed at 3 instead of being derived from the base version as CommLogicConfig does, so a
        /// change to the base version does not move this value.
        /// </summary>
        public override int CurrentVersion => 3;

        /***********************************************************************************
         * PROPERTIES
         ***********************************************************************************/

        // If true, simulates GPS data
        public bool UseGPSSimulator { get; set; }

        // Bluebox GPS initial values
        public GPSData InitGPSData { get; set; }

        // variation speed of COG
        public double MaxCourseShiftDegrees { get; set; }

        // "fast forward" GPS time
        public int AddMinutesToGPSTime { get; set; }
    }
}
