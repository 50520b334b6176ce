/*
 * Splits diaphragm inputs into plain diaphragms and rigid bodies, then sends those, plus edge
 * connections, to the AxisVM model through the shared axRigidBodies, axDiaphragms and
 * axEdgeConnections collections. Each Draw method gathers AxisVM line ids already stored on the
 * element, calls Add, writes the returned id into the element's axis_id and reports a non-positive
 * id through AddError. Line ids must be filled in before the Draw methods run. The two Get methods
 * test the same isRigidBody flag oppositely, so each diaphragm lands in exactly one of their
 * lists.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {
        #region Members
        /// <summary>
        /// Returns the original diaphragm objects whose isRigidBody flag is false, in input order.
        /// </summary>
        public List<AxDiaphragm_OBSOLETE_V5p0> GetDiaphragms(List<AxDiaphragm_OBSOLETE_V5p0> diaphragms)
        {
            List<AxDiaphragm_OBSOLETE_V5p0> dias = new List<AxDiaphragm_OBSOLETE_V5p0>();
            foreach (AxDiaphragm_OBSOLETE_V5p0 diaphragm in diaphragms)
            {
                if (!diaphragm.Value.isRigidBody)
                {
                    dias.Add(diaphragm);
                }
            }
            return dias;
        }

        /// <summary>
        /// Builds a new rigid body from the lines of each flagged diaphragm; the diaphragm object
        /// itself is not returned.
        /// </summary>
        public List<AxRigidBody_OBSOLETE_V5p0> GetRigidBodies(List<AxDiaphragm_OBSOLETE_V5p0> diaphragms)
        {
            List<AxRigidBody_OBSOLETE_V5p0> rigidbodies = new List<AxRigidBody_OBSOLETE_V5p0>();
            foreach (AxDiaphragm_OBSOLETE_V5p0 diaphragm in diaphragms)
            {
                if (diaphragm.Value.isRigidBody == true)
                {
                    rigidbodies.Add(new AxRigidBody_OBSOLETE_V5p0(diaphragm.Value.lines));
                }
            }
            return rigidbodies;
        }

        public List<Structs.AxRigidBody_OBSOLETE_V5p0> DrawRigidBodies(List<AxRigidBody_OBSOLETE_V5p0> rbs)
        {
            List<Structs.AxRigidBody_OBSOLETE_V5p0> comList = new List<Structs.AxRigidBody_OBSOLETE_V5p0>();
            foreach (AxRigidBody_OBSOLETE_V5p0 t in rbs)
            {
                // Copies the line ids into a fresh list so Add receives a plain int array; an
                // element with no line ids sends an empty array.
                List<int> buffer = new List<int>();
                foreach (int id_line in t.Value.lines.axisid_line)
                {
                    buffer.Add(id_line);
                }
                // The result of Add is stored even when it is an error code, so afterwards a
                // non-positive axis_id marks an element that was not created.
                t.Value.axis_id = axRigidBodies.Add(buffer.ToArray());

                // Zero or a negative result is turned into the matching ERigidBodiesError member
                // for the message; the element is still added to the returned list.
                if (t.Value.axis_id <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<AxisVM.ERigidBodiesError>(t.Value.axis_id), "Rigid Element", "Rigid Elements have not been sent.", "");
                }
                comList.Add(t.Value);
            }
            return comList;
        }

        public List<Structs.AxDiaphragm_OBSOLETE_V5p0> DrawDiaphragms(List<AxDiaphragm_OBSOLETE_V5p0> diaphragms)
        {
            List<Structs.AxDiaphragm_OBSOLETE_V5p0> comList = new List<Structs.AxDiaphragm_OBSOLETE_V5p0>();
            foreach (AxDiaphragm_OBSOLETE_V5p0 d in diaphragms)
            {
                List<int> buffer = new List<int>();
                foreach (int id_line in d.Value.lines.axisid_line)
                {
                    buffer.Add(id_line);
                }
                // The degree-of-freedom value is cast to int and passed ahead of the line ids; the
                // same id write-back and error check as for rigid bodies follow.
                d.Value.axis_id = axDiaphragms.Add((int)d.Value.degreeOfFreedom.t, buffer.ToArray());

                if (d.Value.axis_id <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<AxisVM.EDiaphragmError>(d.Value.axis_id), "Diaphragm", "Diaphragm(s) have not been sent.", "");
                }
                comList.Add(d.Value);
            }
            return comList;
        }

        public List<Structs.AxEdgeConnection_OBSOLETE_V5p0> DrawEdgeConnections(List<AxEdgeConnection_OBSOLETE_V5p0> edgeconnections)
        {
            List<Structs.AxEdgeConnection_OBSOLETE_V5p0> comList = new List<Structs.AxEdgeConnection_OBSOLETE_V5p0>();
            // These three records are created once and reused across iterations; every field is
            // overwritten before each Add, so no values carry over between connections.
            AxisVM.REdgeConnectionRec edge = new AxisVM.REdgeConnectionRec();
            AxisVM.RStiffnesses stiffnesses = new AxisVM.RStiffnesses();
            AxisVM.RResistances resistances = new AxisVM.RResistances();
            foreach (AxEdgeConnection_OBSOLETE_V5p0 ec in edgeconnections)
            {
                // Only the first line id and the first domain id are used; a connection with an
                // empty list is skipped.
                if (ec.Value.line.axisid_line.Count == 0 || ec.Value.domain.axisid_domain.Count == 0) continue;
                edge.LineId = ec.Value.line.axisid_line[0];
                edge.DomainId = ec.Value.domain.axisid_domain[0];
                stiffnesses.x = ec.Value.stiffnesses.x;
                stiffnesses.y = ec.Value.stiffnesses.y;
                stiffnesses.z = ec.Value.stiffnesses.z;
                stiffnesses.xx = ec.Value.stiffnesses.xx;
                stiffnesses.yy = ec.Value.stiffnesses.yy;
                stiffnesses.zz = ec.Value.stiffnesses.zz;
                edge.Stiffnesses = stiffnesses;
                resistances.x = ec.Value.resistances.x;
                resistances.y = ec.Value.resistances.y;
                resistances.z = ec.Value.resistances.z;
                resistances.xx = ec.Value.resistances.xx;
                resistances.yy = ec.Value.resistances.yy;
                resistances.zz = ec.Value.resistances.zz;
                edge.Resistances = resistances;
                // The record is passed by ref and the returned id becomes axis_id; for example, a
                // result of 5 is kept as the connection's id, while -1 triggers the error below.
                ec.Value.axis_id = axEdgeConnections.Add(ref edge);
                if (ec.Value.axis_id <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<AxisVM.EEdgeConnectionError>(ec.Value.axis_id), "Edge Connection", "Edge Connection(s) have not been set.", "");
                }
                comList.Add(ec.Value);
            }
            return comList;
        }
        #endregion
    }
}
