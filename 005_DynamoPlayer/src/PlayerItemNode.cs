/*
 * Plain data holder for one graph node shown by the player: its id, names and description, current
 * value and type, info texts, and input limits such as a choice list, min, max, step, integer flag
 * and unit id. A new node starts valid, with no action needed and role None.
 */
using System.Collections.Generic;

namespace DynamoPlayer
{
    public class PlayerItemNode
    {
        /// <summary>
        /// Whether the node is read as an input, shown as an output, or neither.
        /// </summary>
        public enum NodeRole
        {
            None,
            Input,
            Output
        };

        public PlayerItemNode()
        {
            ActionNeeded = false;
            IsValid = true;
            Role = NodeRole.None;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string NickName { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public string InfoText { get; set; }
        public string ExtraInfoText { get; set; }
        public List<string> ChoiceList { get; set; }
        /// <summary>
        /// Min, Max and Step are kept as strings, the same as Value.
        /// </summary>
        public string Min { get; set; }
        public string Max { get; set; }
        public string Step { get; set; }
        public bool IsInt { get; set; }
        public string UnitId { get; set; }
        public bool LegacyOutput { get; set; }

        public bool IsValid { get; set; }
        public bool ActionNeeded { get; set; }

        public NodeRole Role { get; set; }
    }
}
