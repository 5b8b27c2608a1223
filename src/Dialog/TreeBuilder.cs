/*
 * Builds Windows Forms tree nodes, down to a chosen depth, for the sensors that SensorManagement
 * holds. Each sensor becomes a SensorNode whose text is the sensor's custom name and whose tag is
 * the sensor. From Level_1 on, each data group is added under it as a GroupNode keyed by the group
 * name. From Level_2 on, each group's value descriptors are added as DescriptorNode leaves under
 * the group node with that key.
 */
using System.Collections.Generic;
using System.Linq;
using OceanView.Control;
using OceanView.Model;
using OceanView.Model.Data;

namespace OceanView.Dialog
{
    public static class TreeBuilder
    {
        /// <summary>
        /// Returns one node per sensor, in the order SensorManagement.Sensors lists them.
        /// </summary>
        public static System.Windows.Forms.TreeNode[] Build(IApplicationContext context, TreeDepth depth)
        {
            List<System.Windows.Forms.TreeNode> result = new List<System.Windows.Forms.TreeNode>();

            // three levels: Sensor, data group, ValueDescriptor
            SensorManagement manag = context.GetService<SensorManagement>();
            foreach (NmeaSensor sensor in manag.Sensors)
            {
                result.Add(BuildSensor(sensor, depth));
            }

            return result.ToArray();
        }

        public static System.Windows.Forms.TreeNode BuildSensor(NmeaSensor sensor, TreeDepth depth)
        {
            SensorNode node = new SensorNode(sensor)
            {
                Text = sensor.CustomName,
                Tag = sensor,
            };

            // The depth checks rely on the enum order Level_1 < Level_2; a depth below Level_1
            // gives a sensor node with no children.
            if (depth >= TreeDepth.Level_1)
            {
                DataGroupCollection groups = sensor.GetDatasets();
                if (groups.Count > 0)
                {
                    foreach (var item in groups)
                    {
                        GroupNode groupNode = new GroupNode(item.Key, item.Value);
                        node.Nodes.Add(groupNode);
                    }
                }

                // This runs after every group node exists, so each descriptor can be placed under
                // its group by key.
                if (depth >= TreeDepth.Level_2)
                {
                    foreach (var item in groups)
                    {
                        FieldCollection<ValueDescriptor> fields = item.Value;
                        bool hasGroupNodes = node.Nodes.Count >= 1;

                        foreach (var field in fields)
                        {
                            DescriptorNode descriptorNode = new DescriptorNode(field);
                            if (hasGroupNodes)
                            {
                                // Nodes[key] finds the group node by its Name, which the GroupNode
                                // constructor set to item.Key.
                                node.Nodes[item.Key].Nodes.Add(descriptorNode);
                            }
                            else
                            {
                                node.Nodes.Add(descriptorNode);
                            }
                        }
                    }
                }
            }

            return node;
        }
    }
}
