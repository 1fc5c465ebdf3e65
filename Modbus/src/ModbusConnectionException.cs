/*
 * Exception whose single constructor passes a message to Exception.
 */
using System;

namespace Modbus
{
    public class ModbusConnectionException : Exception { public ModbusConnectionException(string msg) : base(msg) { } }
}
