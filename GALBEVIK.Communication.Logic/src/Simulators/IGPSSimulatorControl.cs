#region Using Directives

using System;

#endregion

namespace GALBEVIK.Communication.Logic.Simulators
{
    /// <summary>
    /// Interface IGPSSimulatorControl
    /// </summary>
    public interface IGPSSimulatorControl
    {
        /// <summary>
        /// Gets or sets a value indicating whether [simulator enabled].
        /// </summary>
        /// <value><c>true</c> if [simulator enabled]; otherwise, <c>false</c>.</value>
        Boolean SimulatorEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [random course].
        /// </summary>
        /// <value><c>true</c> if [random course]; otherwise, <c>false</c>.</value>
        Boolean RandomCourse { get; set; }

        /// <summary>
        /// Gets or sets the GPS interval ms.
        /// </summary>
        /// <value>The GPS interval ms.</value>
        Int32 GPSIntervalMS { get; set; }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        float Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        float Longitude { get; set; }

        /// <summary>
        /// Moves to the left.
        /// </summary>
        void Left();

        /// <summary>
        /// Moves to the right.
        /// </summary>
        void Right();

        /// <summary>
        /// Increments the speed.
        /// </summary>
        /// <param name="inc">The increment.</param>
        void SpeedUp(double inc);

        /// <summary>
        /// Decrements the speed.
        /// </summary>
        /// <param name="dec">The dec.</param>
        void SpeedDown(double dec);
    }
}
