/*
 * Declares an internal enum with two values, Int and MonicapOutMessage.
 */
namespace MonicapCommunicationLibrary
{

	internal enum IndexableObjectType
	{
		Int,
		MonicapOutMessage,
	} 

}
