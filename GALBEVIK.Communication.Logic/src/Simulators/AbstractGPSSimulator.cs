using System;
using System.Timers;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Simulators
{
    /// <summary>
    /// Gestor que simula a obtençăo em intervalos regulares do CORE, em que pode definir os update frequency e os increments ou decrements aplicáveis
    /// </summary>
    public abstract class AbstractGPSSimulator : AbstractCommLogic, IGPSSimulatorControl
    {
        #region Atributos 
        private readonly Mercator mercator = new Mercator();
        private readonly Random rand = new Random((int)DateTime.UtcNow.Ticks);
        private Timer timer;
        private GPSData lastGPSRep;
        private readonly object syncRoot = new object();
        private double speed;
        private double course;					/* Angle in degrees */
        private double courseRad;				/* Angle in radians */
        private double maxCourseShift;
        private bool randomCourse;
        private int addMinutesToGPSTime;
        #endregion
        #region Constructors
        /// <summary>
        /// Construtor.
        /// </summary>
        public AbstractGPSSimulator()
        {
            // Origin latitude and central meridian 0 with no false offsets give scale factor 1, so
            // projected units are metres at equatorial scale.
            mercator.SetMercatorParameters(0, 0, 0, 0);
        }

        /// <summary>
        /// Construtor Alternativo.
        /// </summary>
        /// <param name="enable">Flag que indica se o simulador já está válido</param>
        /// <param name="timerIntervalMS">Timer do simulador</param>
        /// <param name="initGPSData">Campos padrăo que solicitam a informaçăo do GPS e o CORE</param>
        /// <param name="maxCourseShift">Variável máximo do rumo</param>
        /// <param name="addMinutesToGPSTime">Hora com base no GPS, instantes que foram adicionados ou retirados</param>
        public AbstractGPSSimulator(bool enable, int timerIntervalMS, GPSData initGPSData, double maxCourseShift,
            int addMinutesToGPSTime) : this()
        {
            SetInitParams(enable, timerIntervalMS, initGPSData, maxCourseShift, addMinutesToGPSTime);
        }
        /// <summary>
        /// De parametros iniciais para a simulaçăo.
        /// </summary>
        /// <param name="enable">Flag que indica se o simulador já está válido</param>
        /// <param name="timerIntervalMS">Timer do simulador</param>
        /// <param name="initGPSData">Campos padrăo que solicitam a informaçăo do GPS e o CORE</param>
        /// <param name="maxCourseShift">Variável máximo do rumo</param>
        /// <param name="addMinutesToGPSTime">Hora com base no GPS, instantes que foram adicionados ou retirados</param>
        public void SetInitParams(bool enable, int timerIntervalMS, GPSData initGPSData,
            double maxCourseShift, int addMinutesToGPSTime)
        {
            // lastGPSRep keeps a reference to initGPSData, since GPSData is a reference type.
            // The caller's object therefore gets its UTC overwritten here and is
            // changed by the Latitude and Longitude setters until the first update replaces it.
            randomCourse = true;
            // Last GPS position received
            lastGPSRep = initGPSData;
            lastGPSRep.UTC = DateTime.UtcNow.AddMinutes(addMinutesToGPSTime);
            speed = initGPSData.SOG;
            course = initGPSData.COG;
            courseRad = Math.PI * course / 180;
            this.addMinutesToGPSTime = addMinutesToGPSTime;
            this.maxCourseShift = maxCourseShift;
            // The old timer is closed before it is replaced so that its Elapsed handler stops
            // firing.
            if (timer != null)
            {
                timer.Close();
            }

            timer = new Timer(timerIntervalMS);
            timer.Elapsed += timer_Elapsed;
            // timer is null until this method runs, and SimulatorEnabled and GPSIntervalMS
            // dereference it.
            SimulatorEnabled = enable;
        }
        #endregion

        protected override GPSData DoGetGPSData()
        {
            // speedpt = speed × 1860/3600 gives projected units per second. For example, speed 10
            // over 2 s moves 10 × 0.5167 × 2 ≈ 10.3 units along the course.
            const double mmFraction = 1860.0/3600.0;
            lock (syncRoot)
            {
                DateTime utcSimGPS = DateTime.UtcNow.AddMinutes(addMinutesToGPSTime);
                double prevX = 0, prevY = 0, theoX, theoY, theoLat = 0, theoLon = 0;

                mercator.ConvertGeodeticToMercator(lastGPSRep.Latitude, lastGPSRep.Longitude, ref prevX, ref prevY);
                double speedpt = speed*mmFraction;
                if (randomCourse)
                {
                    // Each call adds a random shift, uniform in [-maxCourseShift, +maxCourseShift)
                    // degrees. A value of 5 gives up to ±5°.
                    courseRad = courseRad +
                                ((2*maxCourseShift*rand.NextDouble()) - maxCourseShift)*
                                Math.PI/180.0d; //this was the target of a direction shift
                }
                //calculate new cordinates
                if (lastGPSRep.UTC == DateTime.MinValue)
                {
                    // A MinValue timestamp is replaced by the current time, so the first step has
                    // zero elapsed time instead of a jump.
                    lastGPSRep.UTC = utcSimGPS;
                }
                double elapsedTimeInSeconds = (utcSimGPS - lastGPSRep.UTC).TotalSeconds;
                // Course is measured clockwise from north: sine feeds easting and cosine feeds
                // northing, so 90° moves purely east.
                theoX = prevX + speedpt*elapsedTimeInSeconds*Math.Sin(courseRad);
                theoY = prevY + speedpt*elapsedTimeInSeconds*Math.Cos(courseRad);
                mercator.ConvertMercatorToGeodetic(theoX, theoY, ref theoLat, ref theoLon);
                var newGPSData = new GPSData
                {
                    Latitude = (float) theoLat,
                    Longitude = (float) theoLon,
                    SOG = (float) speed,
                    COG = (float) (360d*courseRad/(2*Math.PI)),
                    UTC = utcSimGPS,
                    Valido = lastGPSRep.Valido
                };

                // courseRad is never normalised, so COG is folded into [0, 360] here. A value of
                // exactly 360 is kept.
                while (newGPSData.COG > 360)
                {
                    newGPSData.COG = newGPSData.COG - 360;
                }

                while (newGPSData.COG < 0)
                {
                    newGPSData.COG = newGPSData.COG + 360;
                }

                lastGPSRep = newGPSData;

                return newGPSData;
            }
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, concurrently with the steering and speed methods
        /// below.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            GPSData dl = GetGPSData();
            OnGPSDataReceivedEvent(this, dl);
        }
        #region metodos da interface
        /// <remarks>
        /// Informaçăo sobre o estado do simulador.
        /// </remarks>
        public bool SimulatorEnabled
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; }
        }
        /// <remarks>
        /// metodo para controlar um rumo aleatório.
        /// </remarks>
        public bool RandomCourse
        {
            get { return randomCourse; }
            set { randomCourse = value; }
        }
        /// <remarks>
        /// metodo que atualiza a informaçăo atribuida ao GPS em cada UTC.
        /// </remarks>
        public int GPSIntervalMS
        {
            get { return (int) timer.Interval; }
            set { timer.Interval = value; }
        }
        /// <remarks>
        /// metodo usado ao navegar na posiçăo Latitude de um ponto.
        /// </remarks>
        public float Latitude
        {
            get { return lastGPSRep.Latitude; }
            set { lastGPSRep.Latitude = value; }
        }
        /// <remarks>
        /// metodo usado ao navegar na posiçăo Longitude de um ponto.
        /// </remarks>
        public float Longitude
        {
            get { return lastGPSRep.Longitude; }
            set { lastGPSRep.Longitude = value; }
        }
        /// <remarks>
        /// metodo que permite efetuar a subtraçăo na variavel courseRad, irá rodar o ângulo 0.1 radianos, sentido esquerda.
        /// </remarks>
        public void Left()
        {
            lock (syncRoot)
            {
                // 0.1 rad is about 5.73° per call.
                courseRad -= 0.1;
            }
        }
        /// <remarks>
        /// metodo que permite efetuar a soma da variavel courseRad, irá rodar o ângulo 0.1 radianos, sentido direita.
        /// </remarks>
        public void Right()
        {
            lock (syncRoot)
            {
                courseRad += 0.1;
            }
        }
        /// <remarks>
        /// Descreve um metodo para controlar o avanço, na velocidade de um barco, navio, etc.
        /// </remarks>
        /// <param name="inc">Incremento da variável da velocidade</param>
        public void SpeedUp(double inc)
        {
            lock (syncRoot)
            {
                speed += inc;
            }
        }
        /// <remarks>
        /// Descreve um metodo para controlar a diminuiçăo, na velocidade de um barco, navio, etc.
        /// </remarks>
        /// <param name="dec">Decremento da variável da velocidade</param>
        public void SpeedDown(double dec)
        {
            lock (syncRoot)
            {
                speed -= dec;
                // Speed never drops below 0 through this method.
                if (speed < 0)
                {
                    speed = 0;
                }
            }
        }
        #endregion
    }

}
