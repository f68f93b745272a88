/*
 * One named field value, with its runtime type given separately as DataType.
 */
using System;

namespace Lanratia.PhoneMiner
{
    public interface IBackupField
    {
        // Properties
        string Name { get; }
        object Data { get; }
        Type DataType { get; }
    }
}
