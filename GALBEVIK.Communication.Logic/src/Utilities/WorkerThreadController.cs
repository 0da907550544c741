using System;
using System.ComponentModel;
using System.Threading;

namespace GALBEVIK.Communication.Logic.Utilities
{
    /// <summary>
    /// Thread que lida com a execucao em intervalos regulares de uma determinada operacao, activando-a e desactivando-a a pedido
    /// Sera cancelada automaticamente quando o dispose for chamado antes do mesmo
    /// </summary>
    public class WorkerThreadController
    {
        #region attributes
        private readonly BackgroundWorker _worker;
        private readonly WorkerThreadControllerArgs _args;
        #endregion

       

        /// <summary>
        /// Cria uma instancia de uma worker thread controller
        /// </summary>
        /// <param name="doWorkHandler">delegate com a logica da thread em que o delegate recebera no DoWorkEventArgs como argument o objecto WorkerThreadControllerArgs</param>
        /// <param name="loopTimeout">tempo de execucao da thread</param>
        public WorkerThreadController(DoWorkEventHandler doWorkHandler, int loopTimeout)
        {
            // Cancellation support lets Dispose call CancelAsync. Without it, CancelAsync throws
            // InvalidOperationException.
            _worker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };

            _worker.DoWork += doWorkHandler;

            // The same args object is passed to every run, so its events and StartArgument persist
            // across restarts. It throws ArgumentOutOfRangeException for a loopTimeout of 0 or
            // below, other than Timeout.Infinite.
            _args = new WorkerThreadControllerArgs(loopTimeout);
        }
        
        /// <summary>
        /// Inicia ou reinicia (apos o Stop) a execucao da thread.
        /// </summary>
        /// <param name="startArgument">objecto que sera passado como DoWorkEventArgs.StartArgument para a delegate (DoWorkEventHandler) de execucao periodica</param>
        public void Start(object startArgument)
        {
            _args.StartArgument = startArgument;
            // ShutDownEvent must be cleared before the loop runs again, or its first wait would
            // end at once.
            _args.ShutDownEvent.Reset();
            _args.ResumeEvent.Set();

            // RunWorkerAsync throws while busy. A running loop instead picks up the new
            // StartArgument and the set ResumeEvent.
            if (!_worker.IsBusy)
            {
                _worker.RunWorkerAsync(_args);
            }
        }

        /// <summary>
        /// Pause thread execution. Call resume to continue execution
        /// </summary>
        public void Pause()
        {
            // Takes effect at the next Wait4CancelOrLoopTimeout, not in the middle of an
            // iteration.
            _args.ResumeEvent.Reset();
        }

        /// <summary>
        /// Resume thread execution after pause.
        /// </summary>
        public void Resume()
        {
            _args.ResumeEvent.Set();
        }

        /// <summary>
        /// Termina a execucao da thread. Esta e bloqueadora ate a thread terminar ou dar timeout.
        /// </summary>
        /// <param name="timeout">Tempo max de wait until thread exits</param>
        public void ShutDown(int timeout = -1)
        {

            if (!_worker.IsBusy)
            {
                return;
            }

            _args.ShutDownEvent.Set();

            // Blocks until SignalExit is called or the timeout expires. The default of -1 waits
            // without limit.
            _args.WaitForExit(timeout);
        }

        #region IDisposable Members
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The events are closed only after ShutDown returns, because the worker still
                // waits on them.
                _worker.CancelAsync();
                ShutDown();
                _args.Dispose();
                _worker.Dispose();
            }
        }

        /// <summary>
        /// Termina a execucao da thread e dispoe dos recursos utilizados pela thread
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
