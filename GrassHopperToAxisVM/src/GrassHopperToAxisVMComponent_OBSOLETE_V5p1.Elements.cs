/*
 * Sends diaphragm, rigid-body and edge-connection definitions to the AxisVM model through the
 * component's AxisVM collections. Input diaphragms are first split by their isRigidBody flag:
 * GetRigidBodies turns flagged ones into rigid bodies built from their lines alone, and
 * GetDiaphragms keeps the others. The Draw methods then read the AxisVM line and domain ids
 * already stored on each item, so lines and domains must have been sent before these run. Each id
 * returned by AxisVM is written back into the item's axis_id, and a result of zero or less is
 * reported through AddError.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {

        #region rigid diaphragms

        // get the diaphragms that are not rigid bodies
        public List<AxDiaphragm_OBSOLETE_V5p0> GetDiaphragms(List<AxDiaphragm_OBSOLETE_V5p0> diaphragms)
        {
            List<AxDiaphragm_OBSOLETE_V5p0> axDiaphragms = new List<AxDiaphragm_OBSOLETE_V5p0>();

            // Together with GetRigidBodies this splits the input: each diaphragm goes to exactly
            // one of the two lists, e.g. flags true, false, true give one diaphragm here and two
            // rigid bodies there.
            foreach (AxDiaphragm_OBSOLETE_V5p0 AxDiaphragm in diaphragms)
            {
                // diaphragm doesn't have rigid case attribute
                if (!AxDiaphragm.Value.isRigidBody)
                {
                    axDiaphragms.Add(AxDiaphragm);
                }
            }
            return axDiaphragms;
        }

        // get the rigid bodies from the diaphragms marked as rigid
        public List<AxRigidBody_OBSOLETE_V5p0> GetRigidBodies(List<AxDiaphragm_OBSOLETE_V5p0> diaphragms)
        {
            List<AxRigidBody_OBSOLETE_V5p0> rigidbodies = new List<AxRigidBody_OBSOLETE_V5p0>();

            foreach (AxDiaphragm_OBSOLETE_V5p0 AxDiaphragm in diaphragms)
            {
                // diaphragm has rigid case attribute
                if (AxDiaphragm.Value.isRigidBody)
                {
                    // Only the lines are carried over, so the rigid body keeps no
                    // degree-of-freedom setting from the diaphragm.
                    rigidbodies.Add(new AxRigidBody_OBSOLETE_V5p0(AxDiaphragm.Value.lines));
                }
            }
            return rigidbodies;
        }

        // draw the rigid elements
        public List<Structs.AxRigidBody_OBSOLETE_V5p0> DrawRigidBodies(List<AxRigidBody_OBSOLETE_V5p0> rbs)
        {
            // create list of axrigidbody
            List<Structs.AxRigidBody_OBSOLETE_V5p0> axrigidbody = new List<Structs.AxRigidBody_OBSOLETE_V5p0>();

            // for every rigidbody
            foreach (AxRigidBody_OBSOLETE_V5p0 rB in rbs)
            {
                // collect the line ids
                List<int> axLines = new List<int>();
                // These ids are the AxisVM ids of lines already sent; the rigid body is defined by
                // the lines it joins.
                foreach (int liaxid in rB.Value.lines.axisid_line)
                {
                    axLines.Add(liaxid);
                }


                // add axis rigid body need array
                rB.Value.axis_id = axRigidBodies.Add(axLines.ToArray());

                // A result of zero or less is an error code and not an id; it stays in axis_id
                // after the error is reported.
                if (rB.Value.axis_id <= 0)
                {
                    // The negative or zero result is mapped to a member of ERigidBodiesError so
                    // the message names the failure.
                    AddError(Converter.GetErrorEnumMember<ERigidBodiesError>(rB.Value.axis_id),
                        "Rigid Element",
                        "Rigid Elements have not been sent.",
                        "");
                }

                // The body is returned even when sending failed, so callers must check axis_id
                // before using it.
                axrigidbody.Add(rB.Value);
            }
            return axrigidbody;
        }


        // draw the diaphragm
        public List<Structs.AxDiaphragm_OBSOLETE_V5p0> DrawDiaphragms(List<AxDiaphragm_OBSOLETE_V5p0> diaphragms)
        {
            List<Structs.AxDiaphragm_OBSOLETE_V5p0> AxDiaphragms = new List<Structs.AxDiaphragm_OBSOLETE_V5p0>();

            // for every diaphragm
            foreach (AxDiaphragm_OBSOLETE_V5p0 Diaphragm in diaphragms)
            {
                List<int> axLines = new List<int>();
                foreach (int liaxid in Diaphragm.Value.lines.axisid_line)
                {
                    axLines.Add(liaxid);
                }
                // The t component of degreeOfFreedom is passed as an int next to the line ids; the
                // returned id or error code is stored on the diaphragm.
                Diaphragm.Value.axis_id = axDiaphragms.Add((int)Diaphragm.Value.degreeOfFreedom.t, axLines.ToArray());

                if (Diaphragm.Value.axis_id <= 0)
                {
                    // Failures are reported but do not stop the loop, so later diaphragms are
                    // still sent.
                    AddError(Converter.GetErrorEnumMember<EDiaphragmError>(Diaphragm.Value.axis_id), "Diaphragm", "Diaphragm(s) have not been sent.", "");
                }

                AxDiaphragms.Add(Diaphragm.Value);
            }
            return AxDiaphragms;
        }            
        #endregion


        #region Edge Connections
        // draw edge connection
        public List<Structs.AxEdgeConnection_OBSOLETE_V5p0> DrawEdgeConnections(List<AxEdgeConnection_OBSOLETE_V5p0> edgeconnections)
        {
            List<Structs.AxEdgeConnection_OBSOLETE_V5p0> axedgeconnnection = new List<Structs.AxEdgeConnection_OBSOLETE_V5p0>();

            // One record and one stiffness and resistance set are reused for every connection;
            // each field assigned here is overwritten on every pass, so no value from an earlier
            // connection is sent again.
            REdgeConnectionRec edgeConnectionRec = new REdgeConnectionRec();

            RStiffnesses rstiffnesses = new RStiffnesses();
            RResistances rresistances = new RResistances();

            // for every edge connection
            foreach (AxEdgeConnection_OBSOLETE_V5p0 edgeConnection in edgeconnections)
            {
                // skip if the line ID list or the domain ID list is empty
                if ((edgeConnection.Value.line.axisid_line.Count == 0) || (edgeConnection.Value.domain.axisid_domain.Count == 0)) continue;

                // add edge connection values
                edgeConnectionRec.LineId = edgeConnection.Value.line.axisid_line[0];
                // Only the first line id and the first domain id are sent; both lists are checked
                // above.
                edgeConnectionRec.DomainId = edgeConnection.Value.domain.axisid_domain[0];

                // stiffnesses & resistances
                rstiffnesses.x = edgeConnection.Value.stiffnesses.x;
                rstiffnesses.y = edgeConnection.Value.stiffnesses.y;
                rstiffnesses.z = edgeConnection.Value.stiffnesses.z;
                rstiffnesses.xx = edgeConnection.Value.stiffnesses.xx;
                rstiffnesses.yy = edgeConnection.Value.stiffnesses.yy;
                rstiffnesses.zz = edgeConnection.Value.stiffnesses.zz;

                // The stiffness set is assigned into the record only after all six components are
                // set for this connection.
                edgeConnectionRec.Stiffnesses = rstiffnesses;

                rresistances.x = edgeConnection.Value.resistances.x;
                rresistances.y = edgeConnection.Value.resistances.y;
                rresistances.z = edgeConnection.Value.resistances.z;
                rresistances.xx = edgeConnection.Value.resistances.xx;
                rresistances.yy = edgeConnection.Value.resistances.yy;
                rresistances.zz = edgeConnection.Value.resistances.zz;

                edgeConnectionRec.Resistances = rresistances;

                // The record is passed by ref, as this AxisVM call requires.
                edgeConnection.Value.axis_id = axEdgeConnections.Add(ref edgeConnectionRec);

                if (edgeConnection.Value.axis_id <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<EEdgeConnectionError>(edgeConnection.Value.axis_id), "Edge Connection", "Edge Connection(s) have not been set.", "");
                }

                // Connections skipped by the empty-list check never reach this list, so the result
                // can be shorter than the input.
                axedgeconnnection.Add(edgeConnection.Value);
            }
            return axedgeconnnection;
        }

        #endregion

    }
}
