/*
 * Holds one audit record: when it happened, which user did it, which code identifies it and a
 * free-text description. Only the code has a derived form. CodeAsString passes it to the static
 * CodeToDescription, so the label is computed on every read and always follows the current Code.
 * CodeToDescription maps each listed code to a fixed Portuguese label through a switch. It returns
 * an empty string for None and sends any other value to its default branch. All properties are
 * plain get/set with no checks, so fields hold their type defaults until assigned.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de auditoria
    /// </summary>
    public class AuditOperation : DomainObject
    {
        #region Propriedades

        #region Date

        /// <summary>
        /// Stored exactly as assigned. Nothing here converts time zones or checks the range, and it
        /// holds default(DateTime) until set.
        /// </summary>
        private DateTime mDate;
        /// <summary>
        /// Data em que ocorreu a operação
        /// </summary>
        public DateTime Date
        {
            get { return mDate; }
            set { mDate = value; }
        }

        #endregion Date

        #region User

        /// <summary>
        /// Reference to the acting user, kept as given; it stays null until assigned.
        /// </summary>
        private User mUser;
        /// <summary>
        /// Utilizador que executou a operação
        /// </summary>
        public User User
        {
            get { return mUser; }
            set { mUser = value; }
        }
        
        #endregion User

        #region Code

        /// <summary>
        /// Source for CodeAsString. Nothing is cached, so changing it changes the label on the next
        /// read.
        /// </summary>
        private AuditOperationCode mCode;
        /// <summary>
        /// Código da operação
        /// </summary>
        public AuditOperationCode Code
        {
            get { return mCode; }
            set { mCode = value; }
        }

        /// <summary>
        /// Código da operação no formato de String
        /// </summary>
        public string CodeAsString
        {
            // Recomputed on every read; for example, Code = Trip_Start yields "Iniciar nova
            // viagem".
            get { return CodeToDescription(mCode); }
        }
        
        #endregion Code

        #region Description

        /// <summary>
        /// Free text kept apart from the code label, so the two can differ.
        /// </summary>
        private string mDescription;
        /// <summary>
        /// Descrição da operação
        /// </summary>
        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }
        
        #endregion Description

        #endregion Propriedades

        /// <summary>
        /// Método que converte um código de operação para a respectiva descrição
        /// </summary>
        /// <param name="code">Código da operação</param>
        /// <returns>Descrição da operação</returns>
        public static string CodeToDescription(AuditOperationCode code)
        {
            // Each case returns at once, so case order has no effect. A code added to the enum
            // without a case here falls to the default label.
            switch (code)
            {
                case AuditOperationCode.None:
                    // None gives an empty string rather than the unknown-code text, so a record
                    // without a code shows a blank label.
                    return String.Empty;
                case AuditOperationCode.UserLogin:
                    return "Login";
                case AuditOperationCode.UserLogout:
                    return "Logout";
                case AuditOperationCode.UserCreate:
                    return "Criar utilizador";
                case AuditOperationCode.UserEdit:
                    return "Editar utilizador";
                case AuditOperationCode.UserDelete:
                    return "Apagar utilizador";
                case AuditOperationCode.UserClearPassword:
                    return "Apagar palavra-chave de utilizador";
                case AuditOperationCode.UserChangePassword:
                    return "Alterar palavra-chave de utilizador";
                case AuditOperationCode.UserLoginAsInspector:
                    return "Login como inspector";
                case AuditOperationCode.UserLoginAsObserver:
                    return "Login como observador";
                case AuditOperationCode.FishProcessing_Create:
                    return "Criar forma de apresentação de pescado";
                case AuditOperationCode.FishProcessing_Delete:
                    return "Apagar forma de apresentação de pescado";
                case AuditOperationCode.FishProcessing_Edit:
                    return "Modificar forma de apresentação de pescado";
                case AuditOperationCode.GearCreate:
                    return "Criar arte de pesca a bordo";
                case AuditOperationCode.GearDelete:
                    return "Apagar arte de pesca a bordo";
                case AuditOperationCode.GearEdit:
                    return "Modificar arte de pesca a bordo";
                case AuditOperationCode.LogBook_Entry_Create:
                    return "Criar novo registo no diário de pesca";
                case AuditOperationCode.LogBook_Entry_Delete:
                    return "Apagar registo no diário de pesca";
                case AuditOperationCode.LogBook_Entry_Edit:
                    return "Modificar registo no diário de pesca";
                case AuditOperationCode.Report_Send_Correction:
                    return "Enviar relatório de correcção";
                case AuditOperationCode.Report_Send_Delete:
                    return "Eliminar relatório enviado previamente";
                case AuditOperationCode.Report_Send_New:
                    return "Enviar novo relatório";
                case AuditOperationCode.Report_Resend:
                    return "Reenviar relatório";
                case AuditOperationCode.Reports_Export:
                    return "Exportar relatório(s)";
                case AuditOperationCode.Trip_EditData:
                    return "Modificar dados da viagem";
                case AuditOperationCode.Trip_Finish:
                    return "Finalizar viagem";
                case AuditOperationCode.Trip_Start:
                    return "Iniciar nova viagem";
                case AuditOperationCode.ChatTextMessage_Send:
                    return "Enviar mensagem de texto para o CCI";
                case AuditOperationCode.ChatTextMessage_receive:
                    return "Receber mensagem de texto do CCI";
                // Any value not matched above, including an enum member that has no case here,
                // yields this prefix plus the enum's own ToString() text, so the raw value stays
                // visible.
                default:
                    return "CÓDIGO DESCONHECIDO: " + code.ToString();
            }
        }
    }
}
