using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	/// <summary>
	/// Numbered from 1, so 0 is not a defined state. Instances still start at
	/// WaitingForConfirmation because the field in ReportDBData is initialised to it. The delivery
	/// text in ReportDBData handles each member explicitly, so a new member would display as "???"
	/// until it is added there.
	/// </summary>
	public enum ReportDeliveryStateEnum
	{
		/// <summary>
		/// O report foi enviado e clente está à espera da resposta de cci.
		/// </summary>
		WaitingForConfirmation = 1,
		/// <summary>
		/// O report chegou ao cci e foi confirmado sem erros.
		/// </summary>
		Confirmed = 2,
		/// <summary>
		/// O report chegou ao cci mas tem erros.
		/// </summary>
		ConfirmedWithErrors = 3,
		/// <summary>
		/// Não foi recebido qualquer confirmação dentro do tempo esperado. O report pode ter chegado ao cci mas a confirmação não chegou a tempo ao cliente ou até pode nem ter sido enviado porque estavamos fora de áerea.
		/// Numa situação de erros de validação o envio é feito, mas nunca será recebida uma confirmação porque o cci não é limpo com sig com erros de validação.
		/// </summary>
		TimeoutReached = 4,
		/// <summary>
		/// Ocorreu um erro de transmissão na tentativa e envio deste report.
		/// </summary>
		TransmitionErros = 5
	}
}
