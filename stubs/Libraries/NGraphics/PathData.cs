// Part of the NGraphics stand-in: SVG path data (M L H V C S Q T A Z, absolute and relative) flattened into
// polygons, curves into 16 segments and arcs into steps of at most 10 degrees.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NGraphics
{
	static class PathData
	{
		/// <summary>
		/// NGraphics keeps curves and arcs as path operations, whereas this stub turns every curve
		/// and arc into straight segments, so a zoomed shape shows corners.
		/// </summary>
		public static List<Vector[]> Flatten(string d)
		{
			var polygons = new List<Vector[]>();
			var current = new List<Vector>();
			int i = 0;
			char command = 'M';
			double x = 0, y = 0, startX = 0, startY = 0, lastControlX = 0, lastControlY = 0;
			char previous = ' ';

			void Finish()
			{
				if (current.Count > 1)
					polygons.Add(current.ToArray());
				current = new List<Vector>();
			}

			bool NextIsNumber()
			{
				while (i < d.Length && (char.IsWhiteSpace(d[i]) || d[i] == ','))
					i++;
				return i < d.Length && (char.IsDigit(d[i]) || d[i] == '-' || d[i] == '+' || d[i] == '.');
			}

			double Number()
			{
				NextIsNumber();
				int start = i;
				if (i < d.Length && (d[i] == '-' || d[i] == '+'))
					i++;
				bool dot = false;
				while (i < d.Length && (char.IsDigit(d[i]) || (d[i] == '.' && !dot)))
				{
					dot |= d[i] == '.';
					i++;
				}
				if (i < d.Length && (d[i] == 'e' || d[i] == 'E'))
				{
					i++;
					if (i < d.Length && (d[i] == '-' || d[i] == '+'))
						i++;
					while (i < d.Length && char.IsDigit(d[i]))
						i++;
				}
				return double.Parse(d.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture);
			}

			double Flag()
			{
				NextIsNumber();
				return d[i++] == '1' ? 1 : 0;
			}

			void LineTo(double nx, double ny)
			{
				if (current.Count == 0)
					current.Add(new Vector(x, y));
				current.Add(new Vector(nx, ny));
				x = nx;
				y = ny;
			}

			void Cubic(double x1, double y1, double x2, double y2, double nx, double ny)
			{
				double x0 = x, y0 = y;
				for (int k = 1; k <= 16; k++)
				{
					double t = k / 16.0, u = 1 - t;
					LineTo(u * u * u * x0 + 3 * u * u * t * x1 + 3 * u * t * t * x2 + t * t * t * nx, u * u * u * y0 + 3 * u * u * t * y1 + 3 * u * t * t * y2 + t * t * t * ny);
				}
				lastControlX = x2;
				lastControlY = y2;
			}

			void Quadratic(double x1, double y1, double nx, double ny)
			{
				double x0 = x, y0 = y;
				for (int k = 1; k <= 16; k++)
				{
					double t = k / 16.0, u = 1 - t;
					LineTo(u * u * x0 + 2 * u * t * x1 + t * t * nx, u * u * y0 + 2 * u * t * y1 + t * t * ny);
				}
				lastControlX = x1;
				lastControlY = y1;
			}

			void Arc(double rx, double ry, double rotation, bool large, bool sweep, double nx, double ny)
			{
				rx = Math.Abs(rx);
				ry = Math.Abs(ry);
				if (rx == 0 || ry == 0 || (nx == x && ny == y))
				{
					LineTo(nx, ny);
					return;
				}
				double phi = rotation * Math.PI / 180, cos = Math.Cos(phi), sin = Math.Sin(phi);
				double dx = (x - nx) / 2, dy = (y - ny) / 2;
				double x1 = cos * dx + sin * dy, y1 = -sin * dx + cos * dy;
				double lambda = x1 * x1 / (rx * rx) + y1 * y1 / (ry * ry);
				if (lambda > 1)
				{
					rx *= Math.Sqrt(lambda);
					ry *= Math.Sqrt(lambda);
				}
				double num = rx * rx * ry * ry - rx * rx * y1 * y1 - ry * ry * x1 * x1;
				double coef = Math.Sqrt(Math.Max(0, num / (rx * rx * y1 * y1 + ry * ry * x1 * x1))) * (large == sweep ? -1 : 1);
				double cx1 = coef * rx * y1 / ry, cy1 = -coef * ry * x1 / rx;
				double cx = cos * cx1 - sin * cy1 + (x + nx) / 2, cy = sin * cx1 + cos * cy1 + (y + ny) / 2;
				double start = Math.Atan2((y1 - cy1) / ry, (x1 - cx1) / rx);
				double sweepAngle = Math.Atan2((-y1 - cy1) / ry, (-x1 - cx1) / rx) - start;
				if (sweep && sweepAngle < 0)
					sweepAngle += 2 * Math.PI;
				else if (!sweep && sweepAngle > 0)
					sweepAngle -= 2 * Math.PI;
				int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweepAngle) / (Math.PI / 18)));
				for (int k = 1; k <= steps; k++)
				{
					double angle = start + sweepAngle * k / steps;
					double ex = rx * Math.Cos(angle), ey = ry * Math.Sin(angle);
					LineTo(cos * ex - sin * ey + cx, sin * ex + cos * ey + cy);
				}
				x = nx;
				y = ny;
			}

			while (i < d.Length)
			{
				if (!NextIsNumber())
				{
					if (i >= d.Length)
						break;
					command = d[i++];
					if (command == 'Z' || command == 'z')
					{
						if (current.Count > 0)
						{
							Finish();
							x = startX;
							y = startY;
						}
						previous = command;
						continue;
					}
					if (!NextIsNumber())
						continue;
				}
				bool relative = char.IsLower(command);
				double ox = relative ? x : 0, oy = relative ? y : 0;
				switch (char.ToUpperInvariant(command))
				{
					case 'M':
						Finish();
						x = ox + Number();
						y = oy + Number();
						startX = x;
						startY = y;
						command = relative ? 'l' : 'L';
						break;
					case 'L':
						LineTo(ox + Number(), oy + Number());
						break;
					case 'H':
						LineTo(ox + Number(), y);
						break;
					case 'V':
						LineTo(x, oy + Number());
						break;
					case 'C':
						Cubic(ox + Number(), oy + Number(), ox + Number(), oy + Number(), ox + Number(), oy + Number());
						break;
					case 'S':
						bool smoothCubic = "CcSs".IndexOf(previous) >= 0;
						double sx = smoothCubic ? 2 * x - lastControlX : x, sy = smoothCubic ? 2 * y - lastControlY : y;
						Cubic(sx, sy, ox + Number(), oy + Number(), ox + Number(), oy + Number());
						break;
					case 'Q':
						Quadratic(ox + Number(), oy + Number(), ox + Number(), oy + Number());
						break;
					case 'T':
						bool smoothQuadratic = "QqTt".IndexOf(previous) >= 0;
						Quadratic(smoothQuadratic ? 2 * x - lastControlX : x, smoothQuadratic ? 2 * y - lastControlY : y, ox + Number(), oy + Number());
						break;
					case 'A':
						double arx = Number(), ary = Number(), rotation = Number();
						bool large = Flag() == 1, sweep = Flag() == 1;
						Arc(arx, ary, rotation, large, sweep, ox + Number(), oy + Number());
						break;
					default:
						Number();
						break;
				}
				previous = command;
			}
			Finish();
			return polygons;
		}
	}
}
