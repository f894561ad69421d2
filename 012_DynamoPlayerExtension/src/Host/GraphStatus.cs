/*
 * Enumerates three graph states: no issues, warnings present, or inputs still needed.
 */
namespace DynamoPlayerExtension.Host
{
    public enum GraphStatus {
        Ok,
        Warnings,
        InputsNeeded,
    }
}
