using System;
using System.Threading;

namespace GALBEVIK.Communication.Logic.Utilities
{
    /// <summary>
    /// Contexto partilhado entre workerthread e externo para controlo de thread
    /// </summary>
    public class WorkerThreadControllerArgs : IDisposable
    {
        #region attributes 
        private const int MAX_LOOP_SLEEP = 1000;
        public ManualResetEvent ResumeEvent { get; } = new ManualResetEvent(false);

        public ManualResetEvent ShutDownEvent { get; } = new ManualResetEvent(false);
        private readonly AutoResetEvent _exitEvent = new AutoResetEvent(false);
        
        private readonly int _loopTimeout;
        private readonly WaitHandle[] _waitEvents;

        #endregion
        
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="loopTimeout">timeout a usar para os periodos de espera (tempo maximo entre cada iteraccao na execucao da thread controlada)</param>
        public WorkerThreadControllerArgs(int loopTimeout)
        {
            if (loopTimeout <= 0 && loopTimeout != Timeout.Infinite)
            {
                throw new ArgumentOutOfRangeException("loopTimeout");
            }
            
            _loopTimeout = loopTimeout;
            // The order matters: WaitAny returns the lowest signalled index, so a shutdown wins
            // over a set ResumeEvent.
            WaitHandle[] waitEvents = {ShutDownEvent, ResumeEvent};
            _waitEvents = waitEvents;
        }

        /// <summary>
        /// Argumento usado durante a invocacao da thread. So este e usado pela thread na execucao e pode ser definido em qq instante.
        /// </summary>
        public object StartArgument { get; set; }

        /// <summary>
        /// Executa um wait que termina quando ocorrer um Shutdown ou o loop timeout expirar; enquanto em pausa continua a esperar
        /// </summary>
        public bool Wait4CancelOrLoopTimeout()
        {
            // Returns true on shutdown, and false once loopTimeout has passed while running. With
            // 2500 ms, for example, it waits 1000, 1000 and 500 ms on ShutDownEvent and then
            // returns false.
            DateTime beginWait = DateTime.Now;
            while (true)
            {
                int j = WaitHandle.WaitAny(_waitEvents, _loopTimeout);
                TimeSpan waitTime = DateTime.Now - beginWait;
                //Shutdown: nao executa o loop
                if (j == 0)
                {
                    return true;
                }

                // 258 is WaitHandle.WaitTimeout, returned while paused with no event set. The loop
                // then waits again, so the caller stays blocked until it is resumed or shut down.
                if (j != 258)
                {
                    //Em execucao: ver o tempo ja decorrido
                    if (waitTime.TotalMilliseconds >= _loopTimeout)
                    {
                        // With Timeout.Infinite the elapsed time always exceeds -1, so a running
                        // wait returns false at once.
                        return false;
                    }
                    
                    // Capped at MAX_LOOP_SLEEP so that a Pause is noticed within one second. A
                    // shutdown still ends the wait at once.
                    int waitTimeOut = Math.Max(_loopTimeout - (int)waitTime.TotalMilliseconds, 0);
                    if (ShutDownEvent.WaitOne(Math.Min(waitTimeOut, MAX_LOOP_SLEEP)))
                    {
                        break;
                    }
                }
            }

            return true;
        }

        public void SignalExit()
        {
            _exitEvent.Set();
        }


        public void WaitForExit(int timeout)
        {
            // AutoResetEvent: one SignalExit releases one waiter and then resets.
            _exitEvent.WaitOne(timeout);
        }

        #region IDisposable members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ShutDownEvent.Close();
                ResumeEvent.Close();
                _exitEvent.Close();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
