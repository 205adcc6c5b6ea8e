/*
 * Codes for an MQTT variable's direction and its publish trigger.
 */
namespace Vallera.DalmeRio.Device.MqttProtocol
{
	public enum MQTTVariableMode
	{
		Sub,
		Pub,
		SubPub,
	};
	public enum MQTTPubMode
	{
		PubByCycle = 0,
		PubWhenValueChanged = 1,
	};
}
