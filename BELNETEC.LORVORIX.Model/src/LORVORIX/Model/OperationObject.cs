using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Esta classe representa uma operação de âmbito mais geral
    /// </summary>
    public abstract partial class OperationObject : DomainObject
    {
        public enum OperationState
        {
            InProgress,
            Finished,
            Deleted
        }

        #region Propriedades

        #region Abstractas

        /// <summary>
        /// Descrição da operação (usado na vista geral dos stocks)
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Estado da operação (usado na vista geral dos stocks)
        /// </summary>
        public abstract OperationState State { get; }

        #endregion Abstractas

        #endregion
    }
}
