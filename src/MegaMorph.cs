/*
 * Deforms a mesh by blending each morph channel's target shapes onto the base points oPoints,
 * writing the result into sverts through a per-vertex mapping. ModLateUpdate advances optional
 * animation and allocates the dif accumulator. Modify then seeds dif from oPoints with the first
 * active channel and adds each channel's offset: a linear delta for one target, or a curve through
 * neighbouring targets for several. Once BuildCompress has split the points into morphed and
 * unmorphed sets, Modify hands off to ModifyCompressed, which recomputes only the altered points
 * and copies the rest. The threaded path runs PrepareForMT on one thread to fix each channel's
 * segment and point sets, then ModifyCompressedMT per core over slices laid out by
 * BuildMorphVertInfo.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("Modifiers/Morph")]
public class MegaMorph : MegaMorphBase 
#pragma warning disable 0169, 0414
{
	/// <summary>
	/// When true, Min and Max clamp every channel's percent and override each channel's own limit;
	/// otherwise channels use their own spin limits or 0 to 100.
	/// </summary>
	public bool				UseLimit	= false;
	public float			Max			= 100.0f;
	public float			Min			= 0.0f;

	/// <summary>
	/// For each mesh vertex, the index of its nearest point in oPoints, filled by DoMapping; Modify
	/// copies dif through it into sverts.
	/// </summary>
	public int[]			mapping;
	public float			importScale		= 1.0f;
	public bool				flipyz			= false;
	public bool				negx			= false;
	[HideInInspector]		
	public float			tolerance = 0.00001f;

	public bool				showmapping		= false;
	public float			mappingSize		= 0.005f;

	public int				mapStart			= 1;
	public int				mapEnd				= 1;
	public List<float>		pers				= null;
	/// <summary>
	/// Byte estimate set by Compress and BuildCompress, at 12 bytes (three floats) per stored
	/// point.
	/// </summary>
	[HideInInspector]		
	public int				compressedmem		= 0;
	[HideInInspector]
	public int				compressedmem1 = 0;
	[HideInInspector]
	public int				memuse				= 0;

	/// <summary>
	/// Drives SetAnim from a clock: ModLateUpdate adds Time.deltaTime times speed to animtime each
	/// frame, then wraps it into 0..looptime for Loop or clamps it for Clamp; any other mode passes
	/// it on unchanged.
	/// </summary>
	public bool				animate = false;
	public float			atime = 0.0f;
	public float			animtime = 0.0f;
	public float			looptime = 1.0f;
	public MegaRepeatMode	repeatMode	= MegaRepeatMode.PingPong;
	public float			speed		= 1.0f;

	private static int		framenum;

	/// <summary>
	/// Filled by BuildCompress: morphedVerts lists, in ascending order, the oPoints indices some
	/// channel moves, and nonMorphedVerts the rest. A nonMorphedVerts array longer than one entry
	/// makes Modify take the compressed path.
	/// </summary>
	public int[]	nonMorphedVerts		= null;
	public int[]	morphedVerts		= null;
	/// <summary>
	/// Parallel pairs from oPoints index (From) to mesh vertex (To), sorted by From; the morph
	/// pairs are filled from dif and the non-morph pairs straight from oPoints.
	/// </summary>
	public int[]	morphMappingFrom	= null;
	public int[]	morphMappingTo		= null;
	public int[]	nonMorphMappingFrom	= null;
	public int[]	nonMorphMappingTo	= null;

	/// <summary>
	/// Threaded state: mtmorphed records whether PrepareForMT found any active channel, and the
	/// four arrays give each core its half-open range into the morph and non-morph mapping pairs.
	/// </summary>
	private bool	mtmorphed;
	private int[]	setStart;
	private int[]	setEnd;
	private int[]	copyStart;
	private int[]	copyEnd;


	public override string ModName() { return "Morph"; }
	public override string GetHelpURL() { return "?page_id=676"; }

	public void PS3Remap()
	{
	}

	/// <summary>
	/// Returns true only when there are channels to process, via Prepare. dif is allocated here on
	/// first use, sized from mc.mod.verts, before any Modify pass writes into it.
	/// </summary>
	public override bool ModLateUpdate(MegaModContext mc)
	{
		if ( animate )
		{
			animtime += Time.deltaTime * speed;
			MegaRepeatMode rt = repeatMode;

			if ( rt == MegaRepeatMode.Loop )
				animtime = Mathf.Repeat(animtime, looptime);
			else
			{
				if ( rt == MegaRepeatMode.Clamp )
					animtime = Mathf.Clamp(animtime, 0.0f, looptime);
			}

			SetAnim(animtime);
		}

		if ( dif == null )
			dif = new Vector3[mc.mod.verts.Length];

		return Prepare(mc);
	}

	/// <summary>
	/// Reports work only when chanBank exists and holds at least one channel; a null or empty bank
	/// makes the modifier do nothing this frame.
	/// </summary>
	public override bool Prepare(MegaModContext mc)
	{
		if ( chanBank != null && chanBank.Count > 0 )
			return true;

		return false;
	}

	/// <summary>
	/// Linear scan for the oPoints index nearest to vert by squared distance; the strict less-than
	/// keeps the lowest index on ties. Needs a non-empty oPoints, since it seeds with element 0,
	/// and mapping a whole mesh costs vertices times points.
	/// </summary>
	private int FindVert(Vector3 vert)
	{
		float dist = Vector3.SqrMagnitude(oPoints[0] - vert);
		int index = 0;
		for ( int i = 0; i < oPoints.Length; i++ )
		{
			float d = Vector3.SqrMagnitude(oPoints[i] - vert);
			if ( d < dist )
			{
				index = i;
				dist = d;
			}
		}

		return index;
	}
		
	/// <summary>
	/// Each mesh vertex has its x negated before the search, so the mesh is matched against oPoints
	/// mirrored in x.
	/// </summary>
	private void DoMapping(Mesh mesh)
	{
		mapping = new int[mesh.vertexCount];
		for ( int i = 0; i < mesh.vertexCount; i++ )
		{
			Vector3 vert = mesh.vertices[i];
			vert.x = -vert.x;

			mapping[i] = FindVert(vert);
		}
	}

	/// <summary>
	/// Same matching as the Mesh overload, but with the coordinates used as given.
	/// </summary>
	public void DoMapping(Vector3[] verts)
	{
		mapping = new int[verts.Length];
		for ( int i = 0; i < verts.Length; i++ )
		{
			mapping[i] = FindVert(verts[i]);
		}
	}

	/// <summary>
	/// Places a point set into slot j, 0 to 3 for p1 to p4; any other j leaves every slot as it
	/// was. The channel overload does the same on the channel's own slots for the threaded path.
	/// </summary>
	private void SetVerts(int j, Vector3[] p)
	{
		switch ( j )
		{
			case 0:	p1 = p; return;
			case 1:	p2 = p; return;
			case 2:	p3 = p; return;
			case 3:	p4 = p; return;
		}
	}

	private void SetVerts(MegaMorphChan chan, int j, Vector3[] p)
	{
		switch ( j )
		{
			case 0:	chan.p1 = p; return;
			case 1:	chan.p2 = p; return;
			case 2:	chan.p3 = p; return;
			case 3:	chan.p4 = p; return;
		}
	}

	/// <summary>
	/// Uncompressed path: every oPoints entry is recomputed for each active channel, then written
	/// through mapping into sverts.
	/// </summary>
	public override void Modify(MegaModifiers mc)
	{
		if ( nonMorphedVerts != null && nonMorphedVerts.Length > 1 )
		{
			ModifyCompressed(mc);
			return;
		}

		framenum++;
		mc.ChangeSourceVerts();

		bool firstchan = true;
		bool morphed = false;

		float min = 0.0f;
		float max = 100.0f;

		if ( UseLimit )
		{
			min = Min;
			max = Max;
		}

		for ( int i = 0; i < chanBank.Count; i++ )
		{
			MegaMorphChan chan = chanBank[i];
			chan.UpdatePercent();

			// Clamp order: global Min/Max when UseLimit, else the channel's spin limits when it
			// has them, else 0 to 100.
			float p;
			if ( UseLimit )
				p = Mathf.Clamp(chan.Percent, min, max);
			else
			{
				if ( chan.mUseLimit )
					p = Mathf.Clamp(chan.Percent, chan.mSpinmin, chan.mSpinmax);
				else
					p = Mathf.Clamp(chan.Percent, 0.0f, 100.0f);
			}

			// A channel that was zero and stays zero is skipped; one that has just dropped to zero
			// still runs once, so fChannelPercent is stored as zero.
			if ( p == 0.0f && chan.fChannelPercent == 0.0f )
				continue;

			chan.fChannelPercent = p;

			// Channels with no targets or switched off store their percent but add nothing.
			if ( chan.mTargetCache == null || chan.mTargetCache.Count <= 0 || !chan.mActiveOverride )
				continue;

			morphed = true;

			// The first contributing channel resets dif to the base points, so later channels add
			// offsets on top; if none contribute, dif is left alone and the unmorphed verts are
			// copied below.
			if ( firstchan )
			{
				firstchan = false;
				for ( int v = 0; v < oPoints.Length; v++ )
					dif[v] = oPoints[v];
			}

			// One target: the offset is linear in the percent, so p = 50 adds 50 times the stored
			// delta to each point.
			if ( chan.mTargetCache.Count == 1 )
			{
				for ( int v = 0; v < oPoints.Length; v++ )
				{
					Vector3 delta = chan.mDeltas[v];
					dif[v].x += delta.x * p;
					dif[v].y += delta.y * p;
					dif[v].z += delta.z * p;
				}

				continue;
			}

			// Several targets: the shape sequence is oPoints followed by mTargetCache[0..len-1].
			// The loop advances segment past each target percent p has reached and caps it at len,
			// so segment 1 blends oPoints to target 0 and segment s above 1 blends target s-2 to
			// target s-1.
			int len = chan.mTargetCache.Count;

			int segment = 1;
			while ( segment <= len && p >= chan.GetTargetPercent(segment - 2) )
				segment++;

			if ( segment > len )
				segment = len;

			// p1 to p4 hold consecutive shapes around the active segment, with oPoints standing in
			// for the shape before target 0 (target == -2 below). Example with len 4 and segment
			// 2: p1 = oPoints, p2 = target 0, p3 = target 1, p4 = target 2. For the last segment
			// p4 stays oPoints and is not read.
			p4 = oPoints;

			if ( segment == 1 )
			{
				p1 = oPoints;
				p2 = chan.mTargetCache[0].points;
				p3 = chan.mTargetCache[1].points;
			}
			else
			{
				if ( segment == len )
				{
					int target = len - 1;
					for ( int j = 2; j >= 0; j-- )
					{
						target--;
						if ( target == -2 )
							SetVerts(j, oPoints);
						else
							SetVerts(j, chan.mTargetCache[target + 1].points);
					}
				}
				else
				{
					int target = segment;
					for ( int j = 3; j >= 0; j-- )
					{
						target--;
						if ( target == -2 )
							SetVerts(j, oPoints);
						else
							SetVerts(j, chan.mTargetCache[target + 1].points);
					}
				}
			}

			// alpha is p's fraction of the way between the percents GetTargetPercent gives for
			// segment-3 and segment-2; bounds of 25 and 75 with p = 50 give alpha 0.5.
			float basepercent = chan.GetTargetPercent(segment - 3);
			float alpha = (p - basepercent) / (chan.GetTargetPercent(segment - 2) - basepercent);

			for ( int v = 0; v < oPoints.Length; v++ )
			{
				Vector3 orig = oPoints[v];

				endpoint[0] = p1[v];
				endpoint[1] = p2[v];
				endpoint[2] = p3[v];
				endpoint[3] = p4[v];

				// Each branch builds four control points: splinepoint[0] and [3] are the segment's
				// two shapes, and the inner two are pulled along a direction joining neighbouring
				// shapes by the segment's projection onto it, scaled by mCurvature. Where that
				// direction has zero length, fixed handles are used instead of dividing by zero.
				if ( segment == 1 )
				{
					splinepoint[0] = endpoint[0];
					splinepoint[3] = endpoint[1];
					temppoint[1] = endpoint[2] - endpoint[0];
					temppoint[0] = endpoint[1] - endpoint[0];
					float length = temppoint[1].sqrMagnitude;

					if ( length != 0.0f )
					{
						// The end handle sits back from the segment end by mCurvature times the
						// projection onto the direction toward the next shape; the start handle is
						// then placed mCurvature of the way toward it.
						splinepoint[2] = endpoint[1] - Vector3.Dot(temppoint[0], temppoint[1]) * chan.mCurvature / length * temppoint[1];
						splinepoint[1] = endpoint[0] + chan.mCurvature * (splinepoint[2] - endpoint[0]);
					}
					else
					{
						splinepoint[1] = endpoint[0];
						splinepoint[2] = endpoint[1];
					}
				}
				else
				{
					// The last segment has no following shape, so the direction runs from the
					// preceding shape p1 to the end p3.
					if ( segment == len )
					{
						splinepoint[0] = endpoint[1];
						splinepoint[3] = endpoint[2];
						temppoint[1] = endpoint[2] - endpoint[0];
						temppoint[0] = endpoint[1] - endpoint[2];
						float length = temppoint[1].sqrMagnitude;

						if ( length != 0.0f )
						{
							splinepoint[1] = endpoint[1] - Vector3.Dot(temppoint[1], temppoint[0]) * chan.mCurvature / length * temppoint[1];
							splinepoint[2] = endpoint[2] + chan.mCurvature * (splinepoint[1] - endpoint[2]);
						}
						else
						{
							splinepoint[1] = endpoint[0];
							splinepoint[2] = endpoint[1];
						}
					}
					else
					{
						// Interior segment: the start handle uses the direction from the previous
						// shape to the next, and the end handle the direction from the segment
						// start to the shape after the end.
						temppoint[1] = endpoint[2] - endpoint[0];
						temppoint[0] = endpoint[1] - endpoint[0];
						float length = temppoint[1].sqrMagnitude;
						splinepoint[0] = endpoint[1];
						splinepoint[3] = endpoint[2];

						if ( length != 0.0f )
							splinepoint[1] = endpoint[1] + Vector3.Dot(temppoint[0], temppoint[1]) * chan.mCurvature / length * temppoint[1];
						else
							splinepoint[1] = endpoint[0];

						temppoint[1] = endpoint[3] - endpoint[1];
						temppoint[0] = endpoint[2] - endpoint[1];
						length = temppoint[1].sqrMagnitude;

						if ( length != 0.0f )
							splinepoint[2] = endpoint[2] - Vector3.Dot(temppoint[0], temppoint[1]) * chan.mCurvature / length * temppoint[1];
						else
							splinepoint[2] = endpoint[1];
					}
				}

				Vector3 op2;
				// Bez3D evaluates the four control points at alpha; only the displacement from the
				// base point is added, so channels stack.
				MegaUtils.Bez3D(out op2, ref splinepoint, alpha);

				dif[v].x += op2.x - orig.x;
				dif[v].y += op2.y - orig.y;
				dif[v].z += op2.z - orig.z;
			}
		}

		// Scatter through mapping, so mesh vertices that share an oPoints entry receive the same
		// result.
		if ( morphed )
		{
			for ( int i = 0; i < mapping.Length; i++ )
				sverts[i] = dif[mapping[i]];
		}
		else
		{
			for ( int i = 0; i < verts.Length; i++ )
				sverts[i] = verts[i];
		}
	}

	/// <summary>
	/// Threaded entry points: PrepareMT runs first on one thread, then DoWork once per core index.
	/// </summary>
	public override void PrepareMT(MegaModifiers mc, int cores)
	{
		PrepareForMT(mc, cores);
	}

	public override void DoWork(MegaModifiers mc, int index, int start, int end, int cores)
	{
		ModifyCompressedMT(mc, index, cores);
	}

	/// <summary>
	/// Single-threaded setup: resolves each channel's clamped percent, segment and four point sets
	/// onto the channel itself, so workers only read them. The workers use morphedVerts and the
	/// mapping pairs, so BuildCompress must have run.
	/// </summary>
	public void PrepareForMT(MegaModifiers mc, int cores)
	{
		// Core ranges are built only while setStart is null, so the split follows the cores count
		// of the first call.
		if ( setStart == null )
			BuildMorphVertInfo(cores);

		mtmorphed = false;

		for ( int i = 0; i < chanBank.Count; i++ )
		{
			MegaMorphChan chan = chanBank[i];
			chan.UpdatePercent();

			float p;
			if ( UseLimit )
				p = Mathf.Clamp(chan.Percent, Min, Max);
			else if ( chan.mUseLimit )
				p = Mathf.Clamp(chan.Percent, chan.mSpinmin, chan.mSpinmax);
			else
				p = Mathf.Clamp(chan.Percent, 0.0f, 100.0f);

			if ( p == 0.0f && chan.fChannelPercent == 0.0f )
				continue;

			chan.fChannelPercent = p;

			if ( chan.mTargetCache == null || chan.mTargetCache.Count <= 0 || !chan.mActiveOverride )
				continue;

			mtmorphed = true;

			// Single-target channels need no segment; the workers apply their delta directly.
			if ( chan.mTargetCache.Count <= 1 )
				continue;

			int clen = chan.mTargetCache.Count;

			chan.fProgression = chan.fChannelPercent;
			chan.segment = 1;
			while ( chan.segment <= clen && chan.fProgression >= chan.GetTargetPercent(chan.segment - 2) )
				chan.segment++;

			if ( chan.segment > clen )
				chan.segment = clen;

			chan.p4 = oPoints;

			if ( chan.segment == 1 )
			{
				chan.p1 = oPoints;
				chan.p2 = chan.mTargetCache[0].points;
				chan.p3 = chan.mTargetCache[1].points;
			}
			else
			{
				if ( chan.segment == clen )
				{
					int target = clen - 1;
					for ( int j = 2; j >= 0; j-- )
					{
						target--;
						if ( target == -2 )
							SetVerts(chan, j, oPoints);
						else
							SetVerts(chan, j, chan.mTargetCache[target + 1].points);
					}
				}
				else
				{
					int target = chan.segment;
					for ( int j = 3; j >= 0; j-- )
					{
						target--;
						if ( target == -2 )
							SetVerts(chan, j, oPoints);
						else
							SetVerts(chan, j, chan.mTargetCache[target + 1].points);
					}
				}
			}
		}

		// With nothing active the workers return at once, so the unmorphed verts are copied here.
		if ( !mtmorphed )
		{
			for ( int i = 0; i < verts.Length; i++ )
				sverts[i] = verts[i];
		}
	}

	/// <summary>
	/// Worker for core tindex: handles slice start..end of morphedVerts, then writes its own ranges
	/// of the mapping pairs. Example: 10 morphed points on 3 cores give slices 0..3, 3..6 and
	/// 6..10, the last core taking the remainder.
	/// </summary>
	public void ModifyCompressedMT(MegaModifiers mc, int tindex, int cores)
	{
		if ( !mtmorphed )
			return;

		int count = morphedVerts.Length / cores;
		int start = tindex * count;
		int end = start + count;

		if ( tindex == cores - 1 )
			end = morphedVerts.Length;

		framenum++;

		bool firstchan = true;

		// Per-call scratch arrays, since endpoint, splinepoint and temppoint are static and shared
		// by every instance.
		Vector3[] op = new Vector3[4];
		Vector3[] sp = new Vector3[4];
		Vector3[] tp = new Vector3[2];

		for ( int i = 0; i < chanBank.Count; i++ )
		{
			MegaMorphChan chan = chanBank[i];

			// Percents were clamped and stored by PrepareForMT; a zero percent is skipped here
			// outright.
			if ( chan.fChannelPercent == 0.0f )
				continue;

			if ( chan.mTargetCache == null || chan.mTargetCache.Count <= 0 || !chan.mActiveOverride )
				continue;

			if ( firstchan )
			{
				firstchan = false;
				for ( int j = start; j < end; j++ )
				{
					int vert = morphedVerts[j];
					dif[vert] = oPoints[vert];
				}
			}

			if ( chan.mTargetCache.Count == 1 )
			{
				for ( int j = start; j < end; j++ )
				{
					int vert = morphedVerts[j];
					Vector3 delta = chan.mDeltas[vert];
					dif[vert].x += delta.x * chan.fChannelPercent;
					dif[vert].y += delta.y * chan.fChannelPercent;
					dif[vert].z += delta.z * chan.fChannelPercent;
				}

				continue;
			}

			float basepercent = chan.GetTargetPercent(chan.segment - 3);
			float toppercent = chan.GetTargetPercent(chan.segment - 2);
			float p = (chan.fProgression - basepercent) / (toppercent - basepercent);

			for ( int j = start; j < end; j++ )
			{
				int vert = morphedVerts[j];
				Vector3 orig = oPoints[vert];

				op[0] = chan.p1[vert];
				op[1] = chan.p2[vert];
				op[2] = chan.p3[vert];
				op[3] = chan.p4[vert];

				if ( chan.segment == 1 )
				{
					sp[0] = op[0];
					sp[3] = op[1];
					tp[1] = op[2] - op[0];
					tp[0] = op[1] - op[0];
					float v = tp[1].sqrMagnitude;

					if ( v != 0.0f )
					{
						sp[2] = op[1] - Vector3.Dot(tp[0], tp[1]) * chan.mCurvature / v * tp[1];
						sp[1] = op[0] + chan.mCurvature * (sp[2] - op[0]);
					}
					else
					{
						sp[1] = op[0];
						sp[2] = op[1];
					}
				}
				else
				{
					if ( chan.segment == chan.mTargetCache.Count )
					{
						sp[0] = op[1];
						sp[3] = op[2];
						tp[1] = op[2] - op[0];
						tp[0] = op[1] - op[2];
						float v = tp[1].sqrMagnitude;

						if ( v != 0.0f )
						{
							sp[1] = op[1] - Vector3.Dot(tp[1], tp[0]) * chan.mCurvature / v * tp[1];
							sp[2] = op[2] + chan.mCurvature * (sp[1] - op[2]);
						}
						else
						{
							sp[1] = op[0];
							sp[2] = op[1];
						}
					}
					else
					{
						tp[1] = op[2] - op[0];
						tp[0] = op[1] - op[0];
						float v = tp[1].sqrMagnitude;
						sp[0] = op[1];
						sp[3] = op[2];

						if ( v != 0.0f )
							sp[1] = op[1] + Vector3.Dot(tp[0], tp[1]) * chan.mCurvature / v * tp[1];
						else
							sp[1] = op[0];

						tp[1] = op[3] - op[1];
						tp[0] = op[2] - op[1];
						v = tp[1].sqrMagnitude;

						if ( v != 0.0f )
							sp[2] = op[2] - Vector3.Dot(tp[0], tp[1]) * chan.mCurvature / v * tp[1];
						else
							sp[2] = op[1];
					}
				}

				Vector3 op2;
				MegaUtils.Bez3D(out op2, ref sp, p);

				dif[vert].x += op2.x - orig.x;
				dif[vert].y += op2.y - orig.y;
				dif[vert].z += op2.z - orig.z;
			}
		}

		// No channel contributed to this slice, so its points are reset to the base shape.
		if ( firstchan )
		{
			for ( int j = start; j < end; j++ )
			{
				int vert = morphedVerts[j];
				dif[vert] = oPoints[vert];
			}
		}

		// setStart..setEnd covers exactly the mapping pairs for this core's morphed points, so
		// each core reads only dif entries it wrote itself.
		if ( mtmorphed )
		{
			for ( int j = setStart[tindex]; j < setEnd[tindex]; j++ )
				sverts[morphMappingTo[j]] = dif[morphMappingFrom[j]];

			for ( int j = copyStart[tindex]; j < copyEnd[tindex]; j++ )
				sverts[nonMorphMappingTo[j]] = oPoints[nonMorphMappingFrom[j]];
		}
	}

	/// <summary>
	/// True if any target of channel c moves point v, by exact component equality; a channel with
	/// an empty target list reports no change.
	/// </summary>
	private bool Changed(int v, int c)
	{
		for ( int i = 0; i < chanBank[c].mTargetCache.Count; i++ )
		{
			if ( !oPoints[v].Equals(chanBank[c].mTargetCache[i].points[v]) )
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Only measures: counts, per channel, the points some target moves, logs that total against
	/// points times channels, and stores the total times 12 bytes. No arrays are built;
	/// BuildCompress does that.
	/// </summary>
	public void Compress()
	{
		if ( oPoints != null )
		{
			List<int>	verts = new List<int>();

			int tsize = 0;

			for ( int c = 0; c < chanBank.Count; c++ )
			{
				verts.Clear();

				for ( int i = 0; i < oPoints.Length; i++ )
				{
					if ( Changed(i, c) )
						verts.Add(i);
				}

				tsize += verts.Count;
			}

			Debug.Log("Compress Morphs " + tsize + " / " + (oPoints.Length * chanBank.Count));

			compressedmem = tsize * 12;
		}
	}

	/// <summary>
	/// Compressed path: like Modify, but the curve work runs only over morphedVerts, and points no
	/// channel moves are copied straight from oPoints through the non-morph mapping pairs.
	/// </summary>
	public void ModifyCompressed(MegaModifiers mc)
	{
		framenum++;
		mc.ChangeSourceVerts();

		bool firstchan = true;
		bool morphed = false;

		for ( int i = 0; i < chanBank.Count; i++ )
		{
			MegaMorphChan chan = chanBank[i];
			chan.UpdatePercent();

			float p;
			if ( UseLimit )
				p = Mathf.Clamp(chan.Percent, Min, Max);
			else if ( chan.mUseLimit )
				p = Mathf.Clamp(chan.Percent, chan.mSpinmin, chan.mSpinmax);
			else
				p = Mathf.Clamp(chan.Percent, 0.0f, 100.0f);

			if ( p == 0.0f && chan.fChannelPercent == 0.0f )
				continue;

			chan.fChannelPercent = p;

			if ( chan.mTargetCache == null || chan.mTargetCache.Count <= 0 || !chan.mActiveOverride )
				continue;

			morphed = true;

			if ( firstchan )
			{
				firstchan = false;
				for ( int j = 0; j < morphedVerts.Length; j++ )
				{
					int vert = morphedVerts[j];
					dif[vert] = oPoints[vert];
				}
			}

			if ( chan.mTargetCache.Count == 1 )
			{
				for ( int j = 0; j < morphedVerts.Length; j++ )
				{
					int vert = morphedVerts[j];
					Vector3 delta = chan.mDeltas[vert];
					dif[vert].x += delta.x * p;
					dif[vert].y += delta.y * p;
					dif[vert].z += delta.z * p;
				}

				continue;
			}

			int clen = chan.mTargetCache.Count;

			int segment = 1;
			while ( segment <= clen && p >= chan.GetTargetPercent(segment - 2) )
				segment++;

			if ( segment > clen )
				segment = clen;

			p4 = oPoints;

			if ( segment == 1 )
			{
				p1 = oPoints;
				p2 = chan.mTargetCache[0].points;
				p3 = chan.mTargetCache[1].points;
			}
			else
			{
				if ( segment == clen )
				{
					int target = clen - 1;
					for ( int j = 2; j >= 0; j-- )
					{
						target--;
						if ( target == -2 )
							SetVerts(j, oPoints);
						else
							SetVerts(j, chan.mTargetCache[target + 1].points);
					}
				}
				else
				{
					int target = segment;
					for ( int j = 3; j >= 0; j-- )
					{
						target--;
						if ( target == -2 )
							SetVerts(j, oPoints);
						else
							SetVerts(j, chan.mTargetCache[target + 1].points);
					}
				}
			}

			float basepercent = chan.GetTargetPercent(segment - 3);
			float alpha = (p - basepercent) / (chan.GetTargetPercent(segment - 2) - basepercent);

			for ( int j = 0; j < morphedVerts.Length; j++ )
			{
				int vert = morphedVerts[j];
				Vector3 orig = oPoints[vert];

				endpoint[0] = p1[vert];
				endpoint[1] = p2[vert];
				endpoint[2] = p3[vert];
				endpoint[3] = p4[vert];

				if ( segment == 1 )
				{
					splinepoint[0] = endpoint[0];
					splinepoint[3] = endpoint[1];
					temppoint[1] = endpoint[2] - endpoint[0];
					temppoint[0] = endpoint[1] - endpoint[0];
					float v = temppoint[1].sqrMagnitude;

					if ( v != 0.0f )
					{
						splinepoint[2] = endpoint[1] - Vector3.Dot(temppoint[0], temppoint[1]) * chan.mCurvature / v * temppoint[1];
						splinepoint[1] = endpoint[0] + chan.mCurvature * (splinepoint[2] - endpoint[0]);
					}
					else
					{
						splinepoint[1] = endpoint[0];
						splinepoint[2] = endpoint[1];
					}
				}
				else
				{
					if ( segment == clen )
					{
						splinepoint[0] = endpoint[1];
						splinepoint[3] = endpoint[2];
						temppoint[1] = endpoint[2] - endpoint[0];
						temppoint[0] = endpoint[1] - endpoint[2];
						float v = temppoint[1].sqrMagnitude;

						if ( v != 0.0f )
						{
							splinepoint[1] = endpoint[1] - Vector3.Dot(temppoint[1], temppoint[0]) * chan.mCurvature / v * temppoint[1];
							splinepoint[2] = endpoint[2] + chan.mCurvature * (splinepoint[1] - endpoint[2]);
						}
						else
						{
							splinepoint[1] = endpoint[0];
							splinepoint[2] = endpoint[1];
						}
					}
					else
					{
						temppoint[1] = endpoint[2] - endpoint[0];
						temppoint[0] = endpoint[1] - endpoint[0];
						float v = temppoint[1].sqrMagnitude;
						splinepoint[0] = endpoint[1];
						splinepoint[3] = endpoint[2];

						if ( v != 0.0f )
							splinepoint[1] = endpoint[1] + Vector3.Dot(temppoint[0], temppoint[1]) * chan.mCurvature / v * temppoint[1];
						else
							splinepoint[1] = endpoint[0];

						temppoint[1] = endpoint[3] - endpoint[1];
						temppoint[0] = endpoint[2] - endpoint[1];
						v = temppoint[1].sqrMagnitude;

						if ( v != 0.0f )
							splinepoint[2] = endpoint[2] - Vector3.Dot(temppoint[0], temppoint[1]) * chan.mCurvature / v * temppoint[1];
						else
							splinepoint[2] = endpoint[1];
					}
				}

				Vector3 op2;
				MegaUtils.Bez3D(out op2, ref splinepoint, alpha);

				dif[vert].x += op2.x - orig.x;
				dif[vert].y += op2.y - orig.y;
				dif[vert].z += op2.z - orig.z;
			}
		}

		if ( morphed )
		{
			for ( int j = 0; j < morphMappingFrom.Length; j++ )
			{
				int origvert = morphMappingFrom[j];
				int vert = morphMappingTo[j];
				sverts[vert] = dif[origvert];
			}

			// Copy any verts not morphed
			for ( int j = 0; j < nonMorphMappingFrom.Length; j++ )
			{
				int origvert = nonMorphMappingFrom[j];
				int vert = nonMorphMappingTo[j];
				sverts[vert] = oPoints[origvert];
			}
		}
		else
		{
			for ( int j = 0; j < verts.Length; j++ )
				sverts[j] = verts[j];
		}
	}

	/// <summary>
	/// Splits oPoints into points any channel moves and points none does, then builds the mapping
	/// pairs for each group in ascending oPoints order; needs mapping from DoMapping. Example: four
	/// points with 1 and 3 altered and mapping [0,1,1,2,3] give morphedVerts [1,3],
	/// morphMappingFrom [1,1,3], morphMappingTo [1,2,4], nonMorphMappingFrom [0,2],
	/// nonMorphMappingTo [0,3].
	/// </summary>
	[ContextMenu("Compress Morphs")]
	public void BuildCompress()
	{
		bool[] altered = new bool[oPoints.Length];
		int count = 0;

		for ( int c = 0; c < chanBank.Count; c++ )
		{
			for ( int v = 0; v < oPoints.Length; v++ )
			{
				if ( Changed(v, c) )
					altered[v] = true;
			}
		}

		for ( int i = 0; i < altered.Length; i++ )
		{
			if ( altered[i] )
				count++;
		}

		morphedVerts = new int[count];
		nonMorphedVerts = new int[oPoints.Length - count];

		int mindex = 0;
		int nmindex = 0;

		List<int> mapfrom = new List<int>();
		List<int> mapto = new List<int>();

		for ( int i = 0; i < oPoints.Length; i++ )
		{
			if ( altered[i] )
			{
				morphedVerts[mindex++] = i;

				// Inner scan over every mesh vertex, so the cost is points times mesh vertices;
				// the ascending outer loop keeps morphMappingFrom sorted, which Find relies on.
				for ( int m = 0; m < mapping.Length; m++ )
				{
					if ( mapping[m] == i )
					{
						mapfrom.Add(i);
						mapto.Add(m);
					}
				}
			}
			else
				nonMorphedVerts[nmindex++] = i;
		}

		morphMappingFrom = mapfrom.ToArray();
		morphMappingTo = mapto.ToArray();

		mapfrom.Clear();
		mapto.Clear();

		for ( int i = 0; i < oPoints.Length; i++ )
		{
			if ( !altered[i] )
			{
				for ( int m = 0; m < mapping.Length; m++ )
				{
					if ( mapping[m] == i )
					{
						mapfrom.Add(i);
						mapto.Add(m);
					}
				}
			}
		}

		nonMorphMappingFrom = mapfrom.ToArray();
		nonMorphMappingTo = mapto.ToArray();

		// Estimate: each morphed point stored once per channel at 12 bytes.
		compressedmem = morphedVerts.Length * chanBank.Count * 12;
	}

	/// <summary>
	/// Returns the first position in morphMappingFrom whose point index exceeds
	/// morphedVerts[index], the end of that point's run of pairs. With morphMappingFrom [1,1,3] and
	/// morphedVerts [1,3], Find(0) returns 2. If no entry is larger it returns Length-1.
	/// </summary>
	int Find(int index)
	{
		int morphvert = morphedVerts[index];

		int i = 0;
		while ( i < morphMappingFrom.Length )
		{
			if ( morphMappingFrom[i] > morphvert )
				return i;
			i++;
		}

		return morphMappingFrom.Length - 1;
	}

	/// <summary>
	/// Lays out per-core ranges to match ModifyCompressedMT: core i's morph range ends after the
	/// run for the last morphed point in its slice, and the next core starts there, so a point's
	/// pairs never straddle two cores. With fewer morphed points than cores, count is 0, the
	/// earlier ranges are empty and the last core takes every pair. Non-morph pairs are split
	/// evenly, with the remainder on the last core.
	/// </summary>
	void BuildMorphVertInfo(int cores)
	{
		int count = morphedVerts.Length / cores;

		setStart = new int[cores];
		setEnd = new int[cores];
		copyStart = new int[cores];
		copyEnd = new int[cores];

		int segment = 0;
		int vindex = 0;

		for ( int i = 0; i < cores; i++ )
		{
			setStart[i] = segment;

			if ( i < cores - 1 )
				setEnd[i] = ( count > 0 ) ? Find(vindex + count - 1) : segment;

			segment = setEnd[i];
			vindex += count;
		}

		setEnd[cores - 1] = morphMappingFrom.Length;

		segment = 0;
		count = nonMorphMappingFrom.Length / cores;

		for ( int c = 0; c < cores; c++ )
		{
			copyStart[c] = segment;
			copyEnd[c] = segment + count;
			segment += count;
		}

		copyEnd[cores - 1] = nonMorphMappingFrom.Length;
	}

	/// <summary>
	/// Sets the animation clock from outside, applying the same Loop wrap or Clamp as ModLateUpdate
	/// before calling SetAnim.
	/// </summary>
	public void SetAnimTime(float t)
	{
		animtime = t;

		MegaRepeatMode rt = repeatMode;
		if ( rt == MegaRepeatMode.Loop )
			animtime = Mathf.Repeat(animtime, looptime);
		else
		{
			if ( rt == MegaRepeatMode.Clamp )
				animtime = Mathf.Clamp(animtime, 0.0f, looptime);
		}

		SetAnim(animtime);
	}

	/// <summary>
	/// Shared scratch for the spline control points in Modify and ModifyCompressed; static, so
	/// every instance uses the same arrays.
	/// </summary>
	static Vector3[]	endpoint = new Vector3[4];
	static Vector3[]	splinepoint = new Vector3[4];
	static Vector3[]	temppoint = new Vector3[2];
}
