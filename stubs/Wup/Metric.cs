// Stand-in for the outside metric protocol classes: only the members that the Reporter sets,
// each struct writing its fields in the TARS encoding, tagged from 0 in this order.
using System.Collections.Generic;
using Wup;

namespace ZENTERIX
{
    public class MetricDetailSet : TarsStruct
    {
        public UserId tId;
        public List<MetricDetail> vMetricDetail;

        public override void WriteTo(TarsWriter writer)
        {
            writer.Write(tId, 0);
            writer.Write(vMetricDetail, 1);
        }
    }

    public class UserId : TarsStruct
    {
        public long lUid;
        public string sZenteRixUA;
        public string sGuid;

        public override void WriteTo(TarsWriter writer)
        {
            writer.Write(lUid, 0);
            writer.Write(sZenteRixUA, 1);
            writer.Write(sGuid, 2);
        }
    }

    public class MetricDetail : TarsStruct
    {
        public string sMetricName;
        public long iTS;
        public List<Dimension> vDimension;
        public List<Field> vFiled;

        public override void WriteTo(TarsWriter writer)
        {
            writer.Write(sMetricName, 0);
            writer.Write(iTS, 1);
            writer.Write(vDimension, 2);
            writer.Write(vFiled, 3);
        }
    }

    public class Dimension : TarsStruct
    {
        public string sName;
        public string sValue;

        public override void WriteTo(TarsWriter writer)
        {
            writer.Write(sName, 0);
            writer.Write(sValue, 1);
        }
    }

    public class Field : TarsStruct
    {
        public string sName;
        public double fValue;

        public override void WriteTo(TarsWriter writer)
        {
            writer.Write(sName, 0);
            writer.Write(fValue, 1);
        }
    }
}
