/*
 * Looks up unit skins in the Skins XML resource. Each skin element carries vendor id, prefix and
 * naming attributes, and holds model elements with a name attribute and sfg1, sfg2 and internal
 * child elements. Every static method loads the resource bytes into a new XmlDocument and selects
 * nodes with an XPath built from its arguments. It then builds a UnitSkin from one matched model
 * and its parent skin, hands each matching model name to a caller's callback, or lists the skins
 * as SkinVendorInfo. Nothing is cached, so each call parses the resource again.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Unit.Dorsaro
{
    public class UnitSkin
    {
        /// <summary>
        /// Callback for the GetValidModels methods. It receives each matching model name and
        /// returns true to stop the enumeration or false to go on to the next model.
        /// </summary>
        public delegate bool AvailableModelSkinHandler(string modelName);

        #region Class Methods
        public UnitSkin(int sfg1, int sfg2, int skinId, string modelName, SfgFwm model, string prefix)
        {
            Sfg1 = sfg1;
            Sfg2 = sfg2;
            SkinId = skinId;
            ModelName = modelName;
            SfgModel = model;
            ModelNamePrefix = prefix;
        }
        #endregion

        #region Class Properties
        public string ModelName { get; protected set; }

        /// <summary>
        /// Enum value parsed by name from the model's internal element. It is SfgFwm.Invalid when
        /// that element is missing or its text names no member.
        /// </summary>
        public SfgFwm SfgModel { get; protected set; }

        /// <summary>
        /// Numeric id read from the model's sfg1 element, with sfg2 below read the same way; each
        /// is 0 when its element is missing or not an integer.
        /// </summary>
        public int Sfg1 { get; protected set; }

        public int Sfg2 { get; protected set; }

        /// <summary>
        /// The parent skin's id attribute, which the OEM lookups and GetValidModelsByVendor match
        /// as oemId or vendorId.
        /// </summary>
        public int SkinId { get; protected set; }

        public string ModelNamePrefix { get; protected set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Passes sfg2 as 0, so only models whose sfg2 element equals 0 are found.
        /// </summary>
        public static UnitSkin GetUnitSkinForModel(string model)
        {
            return GetUnitSkinForModel(model, 0);
        }

        public static UnitSkin GetUnitSkinForModel(string model, int sfg2)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(Unit.Properties.Resources.Skins));

            // The model name is matched as a quoted XPath string, and sfg2 is compared as a number
            // against the element text. When several models match, SelectSingleNode takes the
            // first in document order.
            var node = doc.SelectSingleNode(string.Format("skins/skin/model[@name='{0}' and sfg2={1}]", model, sfg2));

            if (node != null && node.ParentNode != null && node.Attributes != null)
            {
                // Values come from two levels: sfg1, sfg2, internal and name from the model
                // element, and id and prefix from its parent skin element.
                return new UnitSkin(
                    sfg1: Var.Nval<int>(node.SelectSingleNode("sfg1"), 0),
                    sfg2: Var.Nval<int>(node.SelectSingleNode("sfg2"), 0),
                    skinId: Var.Nval<int>(node.ParentNode.Attributes["id"], 0),
                    modelName: node.Attributes["name"].Value,
                    model: Var.Eval(node.SelectSingleNode("internal"), SfgFwm.Invalid),
                    prefix: node.ParentNode.Attributes["prefix"].Value
                );
            }

            // Null when no model matches, so callers must check the result before use.
            return null;
        }

        public static UnitSkin GetOEMUnitSkinForModel(SfgFwm sfg1, int sfg2, int oemId)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(Unit.Properties.Resources.Skins));

            // Restricts the search to the skin whose id equals oemId. The internal element's text
            // is compared to the enum's ToString name, so the XML must spell the member name
            // exactly.
            var node = doc.SelectSingleNode(string.Format("skins/skin[@id={0}]/model[internal='{1}' and sfg2={2}]", oemId, sfg1.ToString(), sfg2));

            if (node != null && node.ParentNode != null && node.Attributes != null)
            {
                return new UnitSkin(
                    sfg1: Var.Nval<int>(node.SelectSingleNode("sfg1"), 0),
                    sfg2: Var.Nval<int>(node.SelectSingleNode("sfg2"), 0),
                    skinId: Var.Nval<int>(node.ParentNode.Attributes["id"], 0),
                    modelName: node.Attributes["name"].Value,
                    model: Var.Eval(node.SelectSingleNode("internal"), SfgFwm.Invalid),
                    prefix: node.ParentNode.Attributes["prefix"].Value
                );
            }

            return null;
        }

        /// <summary>
        /// Same search as the overload above, but by the model's name attribute instead of its
        /// internal enum name, still within one OEM skin.
        /// </summary>
        public static UnitSkin GetOEMUnitSkinForModel(string modelName, int sfg2, int oemId)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(Unit.Properties.Resources.Skins));

            var node = doc.SelectSingleNode(string.Format("skins/skin[@id={0}]/model[@name='{1}' and sfg2={2}]", oemId, modelName, sfg2));

            if (node != null && node.ParentNode != null && node.Attributes != null)
            {
                return new UnitSkin(
                    sfg1: Var.Nval<int>(node.SelectSingleNode("sfg1"), 0),
                    sfg2: Var.Nval<int>(node.SelectSingleNode("sfg2"), 0),
                    skinId: Var.Nval<int>(node.ParentNode.Attributes["id"], 0),
                    modelName: node.Attributes["name"].Value,
                    model: Var.Eval(node.SelectSingleNode("internal"), SfgFwm.Invalid),
                    prefix: node.ParentNode.Attributes["prefix"].Value
                );
            }

            return null;
        }

        /// <summary>
        /// Visits every model of every skin in document order, skipping models that have no name
        /// attribute, until the handler returns true.
        /// </summary>
        public static void GetValidModels(AvailableModelSkinHandler handler)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(Unit.Properties.Resources.Skins));

            var nl = doc.SelectNodes("skins/skin/model");

            if (nl != null)
            {
                foreach (XmlNode node in nl)
                {
                    if (node.Attributes != null)
                    {
                        var a = node.Attributes["name"];

                        if (a != null && handler(a.Value))
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only models whose sfg1 and sfg2 elements both equal the given numbers are passed to the
        /// handler.
        /// </summary>
        public static void GetValidModels(AvailableModelSkinHandler handler, int sfg1, int sfg2)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(Unit.Properties.Resources.Skins));

            var nl = doc.SelectNodes(string.Format("skins/skin/model[sfg1={0} and sfg2={1}]", sfg1, sfg2));

            if (nl != null)
            {
                foreach (XmlNode node in nl)
                {
                    if (node.Attributes != null)
                    {
                        var a = node.Attributes["name"];

                        if (a != null && handler(a.Value))
                            break;
                    }
                }
            }
        }

        public static void GetValidModelsByVendor(AvailableModelSkinHandler handler, int sfg1, int vendorId)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(Unit.Properties.Resources.Skins));

            // The format arguments are positional: {1} is vendorId and selects the skin id, while
            // {0} is sfg1, although the parameters come in the other order.
            var nl = doc.SelectNodes(string.Format("skins/skin[@id={1}]/model[sfg1={0}]", sfg1, vendorId));

            if (nl != null)
            {
                foreach (XmlNode node in nl)
                {
                    if (node.Attributes != null)
                    {
                        var a = node.Attributes["name"];

                        if (a != null && handler(a.Value))
                            break;
                    }
                }
            }
        }

        public static void GetValidModelsByVendor(AvailableModelSkinHandler handler, int sfg1, int sfg2, int vendorId)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(Unit.Properties.Resources.Skins));

            // Here {2} is vendorId, and sfg1 and sfg2 must both match the model's elements.
            var nl = doc.SelectNodes(string.Format("skins/skin[@id={2}]/model[sfg1={0} and sfg2={1}]", sfg1, sfg2, vendorId));

            if (nl != null)
            {
                foreach (XmlNode node in nl)
                {
                    if (node.Attributes != null)
                    {
                        var a = node.Attributes["name"];

                        if (a != null && handler(a.Value))
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns one SkinVendorInfo per skin element in document order, holding its vendor name,
        /// id, prefix and template prefix.
        /// </summary>
        public static IList<SkinVendorInfo> GetVendorInfo()
        {
            List<SkinVendorInfo> skins = null;

            var doc = new XmlDocument();
            doc.Load(new MemoryStream(Unit.Properties.Resources.Skins));

            var nl = doc.SelectNodes("skins/skin");

            if(nl != null)
            {
                skins = new List<SkinVendorInfo>();

                foreach(XmlNode node in nl)
                {
                    var skin = new SkinVendorInfo();

                    if(node.Attributes != null)
                    {
                        skin.VendorName = node.Attributes["vendor_name"].Value;
                        // Nval without an error value yields 0 when the id attribute is missing or
                        // not an integer.
                        skin.OemId = Var.Nval<int>(node.Attributes["id"]);
                        skin.Prefix = node.Attributes["prefix"].Value;
                        skin.TemplatePrefix = node.Attributes["template_prefix"].Value;
                    }

                    skins.Add(skin);
                }
            }

            return skins;
        }
        #endregion
    }

    public class SkinVendorInfo
    {
        public string VendorName { get; set; }

        public int OemId { get; set; }

        public string Prefix { get; set; }

        public string TemplatePrefix { get; set; }

        /// <summary>
        /// Returning the vendor name means the object shows as that name wherever it is turned into
        /// text.
        /// </summary>
        public override string ToString()
        {
            return VendorName;
        }
    }
}
