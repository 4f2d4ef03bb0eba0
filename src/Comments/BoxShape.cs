/*
 * Draws one class box of a diagram and holds its three row lists: member entries, properties and
 * methods. AutoSize sets the box size from the text and row counts. DrawBody paints a title band,
 * the member rows, a divider, then the property rows and the method rows. SelectAt,
 * GetSelectedItem, MoveUp, MoveDown, HandleKeyDown and IsValidInput all work through three
 * selection indexes over that same band layout, and SelectAt leaves at most one of them set.
 * WriteXml and ReadXml save and restore the name and the rows, and Duplicate builds a copy with
 * its own lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Globalization;

namespace Comments {
	public class BoxShape : ShapeBase {
		// フィールド
		private ModifierValidation.ModifierRules modifierRules;
		/// <summary>
		/// Position of the selected row in members, or -1 when no member row is selected. The
		/// property and method indexes below follow the same rule, and SelectAt and Refresh clear
		/// all three together.
		/// </summary>
		private Int32 selectedMemberIndex;
		private Int32 selectedPropertyIndex;
		private Int32 selectedMethodIndex;

		private Preferences.Modes.Flag elementKind;

		/// <summary>
		/// Written out by WriteXml as the SelectedMode element.
		/// </summary>
		private Int32 selectedMode;

		/// <summary>
		/// プロパティ
		/// </summary>
		public List<Model.MemberEntry> Members {
			get { return this.members; }
			set { this.members = value; }
		}

		public List<Model.PropertyModel> Properties {
			get { return this.properties; }
			set { this.properties = value; }
		}

		public List<Model.MethodSignature> Methods {
			get { return this.methods; }
			set { this.methods = value; }
		}

		/// <summary>
		/// Rows in display order. DrawBody, SelectAt and GetSelectedItem all use list position as
		/// the row index, so reordering a list reorders the drawn rows and shifts which row each
		/// selection index points at.
		/// </summary>
		private List<Model.MemberEntry> members = new List<Model.MemberEntry>();
		private List<Model.PropertyModel> properties = new List<Model.PropertyModel>();
		private List<Model.MethodSignature> methods = new List<Model.MethodSignature>();

		/// <summary>
		/// centerFormat centers text on both axes and is used for the title and the access symbol
		/// column. nearFormat anchors row text at its top-left point.
		/// </summary>
		private StringFormat centerFormat = new StringFormat();
		private StringFormat nearFormat = new StringFormat();

		// メンバ変数
		private string className = "NewClass";
		public string ClassName {
			get { return this.className; }
			set { this.className = value; }
		}

		private Preferences.Modes.ItemKind accessibility = Preferences.Modes.ItemKind.Interface;
		public Preferences.Modes.ItemKind Accessibility {
			get { return this.accessibility; }
			set { this.accessibility = value; }
		}

		public Preferences.Modes.Flag ElementKind {
			set { this.elementKind = value; }
		}

		public Int32 SelectedMode {
			get { return this.selectedMode; }
			set { this.selectedMode = value; }
		}

		private string memberColumnLength = "";
		/// <summary>
		/// The column length strings are stored as given and written out by WriteXml as
		/// MemberColLen, PropertyColLen and MethodColLen.
		/// </summary>
		public string MemberColumnLength {
			get { return this.memberColumnLength; }
			set { this.memberColumnLength = value; }
		}

		private string propertyColumnLength = "";
		public string PropertyColumnLength {
			get { return this.propertyColumnLength; }
			set { this.propertyColumnLength = value; }
		}

		private string methodColumnLength = "";
		public string MethodColumnLength {
			get { return this.methodColumnLength; }
			set { this.methodColumnLength = value; }
		}

		// コンストラクタ
		public BoxShape(Single left, Single top, Single width, Single height, Single scale, Rendering.RenderSettings style) {
			// baseRight and baseBottom receive the width and height, not the right and bottom
			// edges. AutoSize, HitTest and WriteXml all treat them as a size.
			this.baseLeft = left;
			this.baseTop = top;
			this.baseRight = width;
			this.baseBottom = height;
			this.scale = scale;
			this.style = style;

			this.SaveOriginalBounds();

			this.TopOffset = 0;

			this.centerFormat.LineAlignment = StringAlignment.Center;
			this.centerFormat.Alignment = StringAlignment.Center;
			this.nearFormat.LineAlignment = StringAlignment.Near;
			this.nearFormat.Alignment = StringAlignment.Near;

			this.modifierRules = new ModifierValidation.ModifierRules();

			// -1 in each selection index means nothing is selected, so a new box draws no dashed
			// selection frame.
			this.selectedMemberIndex = -1;
			this.selectedPropertyIndex = -1;
			this.selectedMethodIndex = -1;
		}

		/// <summary>
		/// Same setup as the constructor above, but this overload assigns no style.
		/// </summary>
		public BoxShape(Single left, Single top, Single width, Single height, Single scale) {
			this.baseLeft = left;
			this.baseTop = top;
			this.baseRight = width;
			this.baseBottom = height;
			this.scale = scale;

			this.SaveOriginalBounds();

			this.TopOffset = 0;

			this.centerFormat.LineAlignment = StringAlignment.Center;
			this.centerFormat.Alignment = StringAlignment.Center;
			this.nearFormat.LineAlignment = StringAlignment.Near;
			this.nearFormat.Alignment = StringAlignment.Near;

			this.modifierRules = new ModifierValidation.ModifierRules();

			this.selectedMemberIndex = -1;
			this.selectedPropertyIndex = -1;
			this.selectedMethodIndex = -1;
		}

		/// <summary>
		/// クラス図要素の横幅、縦幅を自動計算する。
		/// </summary>
		public void AutoSize(System.Drawing.Graphics g) {
			// Width is measured from the text at the current scale and height from the row counts;
			// both are stored as the box's size in baseRight and baseBottom.
			Single width = this.CalculateWidth(g, this.scale);
			Single height = this.CalculateHeight();

			this.baseRight = width;
			this.baseBottom = height;
		}

		/// <summary>
		/// クラス図要素の幅を文字数から計算して返す。
		/// </summary>
		/// <param name="g">描画に利用するGraphicsオブジェクト</param>
		/// <param name="zoom">高さのスケール値</param>
		/// <returns>クラス図要素の幅。</returns>
		protected override Single CalculateWidth(System.Drawing.Graphics g, Double zoom) {
			// The result is the widest text plus margins, never less than 100 units times zoom.
			// Example: at scale 1, a widest row of 150 gives 170 with the 20 margin; a 120-wide
			// name does not beat it, 5 is added, and 175 is returned because it exceeds the 100
			// floor.
			Single minWidth = (Single)100.0f * (Single)zoom;	// もとのサイズ

			float maxWidth = 0.0f;
			// The margin matches the 20-unit textOffset that DrawBody indents each row by, so a
			// measured row fits after the access symbol column.
			float margin = 20.0f * this.scale;
			GraphicsHelpers.TextMeasurer.MeasureEllipsisWidth(g, this.style.BoldFont);

			foreach (Model.MemberEntry member in this.members) {
				string memberText = member.ToSignature();
				float memberWidth = GraphicsHelpers.TextMeasurer.MeasureWidth(g, memberText, this.style.BoldFont);
				if (maxWidth < margin + memberWidth) {
					maxWidth = memberWidth + margin;
				}
			}

			foreach (Model.PropertyModel property in this.properties) {
				string propertyText = property.ToDisplayString();
				float propertyWidth = GraphicsHelpers.TextMeasurer.MeasureWidth(g, propertyText, this.style.BoldFont);
				if (maxWidth < margin + propertyWidth) {
					maxWidth = propertyWidth + margin;
				}
			}

			foreach (Model.MethodSignature method in this.methods) {
				string methodText = method.BuildCallSignature();
				float methodWidth = GraphicsHelpers.TextMeasurer.MeasureWidth(g, methodText, this.style.BoldFont);
				if (maxWidth < margin + methodWidth) {
					maxWidth = methodWidth + margin;
				}
			}

			// クラス名の長さ
			{
				// The class name is compared without the row margin, because the title is drawn
				// centered across the full width instead of indented.
				float nameWidth = GraphicsHelpers.TextMeasurer.MeasureWidth(g, this.className, this.style.MainFont);
				if (maxWidth < nameWidth) {
					maxWidth = nameWidth;
				}

				float totalWidth = maxWidth + 5.0f * this.scale;

				if (minWidth <= totalWidth) {
					return totalWidth;
				} else {
					return minWidth;
				}
			}
		}

		/// <summary>
		/// クラス図要素の高さを文字数から計算して返す。
		/// </summary>
		/// <returns>クラス図要素の高さ。</returns>
		protected override Single CalculateHeight() {
			// Height is the title band plus each block's rows at GetRowHeight, with 10 units times
			// scale of padding per block; properties and methods share the second block. Example:
			// grid step 20, row height 15, scale 1, two members, one property and one method give
			// 20 + (30 + 10) + (30 + 10) = 100.
			Double titleHeight = this.style.GetGridStep();	// クラス名部分の高さ
			Double memberHeight = ((Double)(this.members.Count * this.style.GetRowHeight()))
				+ ((Double)10.0f * this.scale);
			Double operationHeight = ((Double)((this.methods.Count + this.properties.Count) * this.style.GetRowHeight()))
				+ ((Double)10.0f * this.scale);

			return (Single)(titleHeight + memberHeight + operationHeight);
		}

		protected override void DrawBody(System.Drawing.Graphics g,
			Single left, Single top, Single width, Single height) {

			// Vertical steps here are multiplied by resolutionScale. SelectAt and GetSelectedItem
			// repeat the same sequence (title, 5, member rows, 5, 5, property rows, method rows)
			// so that a y coordinate maps to the row drawn there; a change to one needs the same
			// change in the others.
			Double titleHeight = this.style.GetGridStep() * this.resolutionScale;	// クラス名部分の高さ

			// The name is cut to the box width before drawing, so a long class name stays inside
			// the box edges.
			string title = GraphicsHelpers.TextMeasurer.TruncateToWidth(g, this.className, this.style.MainFont, width, this.scale);
			RectangleF titleRect = new RectangleF(left, top, width, (Single)titleHeight + 1.0f);

			g.DrawString(title, this.style.MainFont, Brushes.Black, titleRect, this.centerFormat);

			Single y = (Single)(top + titleHeight);

			// The divider sits at the bottom of the title band, and rows start 5 units times scale
			// below it.
			g.DrawLine(this.style.BlackPen, left, y, left + width, y);

			y += 5.0f * this.scale * this.resolutionScale;

			// rowHeight is used here only to center the access symbol vertically; each row
			// advances by GetRowHeight times resolutionScale.
			Single rowHeight = this.style.GetRowHeight();
			// Horizontal layout: the access symbol is centered 10 units in, row text starts 20
			// units in, and the selection frame starts 5 units in and is 6 units narrower than the
			// box.
			Single accessOffset = 10.0f * this.scale * this.resolutionScale;
			Single textOffset = 20.0f * this.scale * this.resolutionScale;
			// underlineOffset lifts the static underline just above the bottom of the measured
			// text height.
			Single underlineOffset = 1.1f * this.scale;
			Single selectionOffset = 5.0f * this.scale * this.resolutionScale;

			Single selectionWidth = width - 6.0f * this.scale * this.resolutionScale;

			// One pen is created per call for all underlines and disposed at the end of the
			// method.
			Pen underlinePen = new Pen(Brushes.Black, 1.0f);

			// 1. メンバ変数を走査して表示する
			int index = -1;
			foreach (Model.MemberEntry member in this.members) {
				string memberText = member.ToSignature();

				index++;

				g.DrawString(member.DisplayAccess, this.style.BoldFont, Brushes.Black,
					new PointF(left + accessOffset, y + rowHeight / 2.0f - 1.0f), this.centerFormat);

				// Row text is cut to the width left after the text indent, so the underline
				// measured below matches what is actually drawn.
				string memberShown = GraphicsHelpers.TextMeasurer.TruncateToWidth(g, memberText, this.style.BoldFont, width - textOffset, this.scale);

				g.DrawString(memberShown, this.style.BoldFont, Brushes.Black,
					new PointF(left + textOffset, y), this.nearFormat);

				// MatchModifiers answers in the order of the keywords passed in, so [0] is the
				// static flag here. Static rows are underlined.
				if (member.MatchModifiers(new List<string>() { this.modifierRules.StaticKeyword })[0]) {
					// The underline is measured on the cut text, so it spans only the visible
					// part.
					System.Drawing.SizeF memberSize = GraphicsHelpers.TextMeasurer.MeasureSize(g, memberShown, this.style.BoldFont);

					g.DrawLine(underlinePen, left + textOffset, y + memberSize.Height - underlineOffset,
						left + textOffset + memberSize.Width, y + memberSize.Height - underlineOffset);
				}

				// Only the row whose position equals the selected index gets a dashed frame. After
				// conversion to integers, the frame is raised by 1 pixel and made 2 pixels
				// narrower.
				if (index == this.selectedMemberIndex) {
					RectangleF memberSelection = new RectangleF((Single)(left + selectionOffset),
						(Single)y, selectionWidth, this.style.GetRowHeight());

					g.DrawRectangle(this.style.DashedBlackPen, new Rectangle((Int32)memberSelection.X,
						(Int32)memberSelection.Y - 1, (Int32)memberSelection.Width - 2, (Int32)memberSelection.Height));
				}

				y += this.style.GetRowHeight() * this.resolutionScale;
			}

			// The gap, divider and second gap here add up to the 10-unit step that SelectAt and
			// GetSelectedItem add before the property rows.
			y += 5.0f * this.scale * this.resolutionScale;
			g.DrawLine(this.style.BlackPen, left, y, left + width, y);
			y += 5.0f * this.scale * this.resolutionScale;

			// 2. プロパティを走査して表示する
			index = -1;
			foreach (Model.PropertyModel property in this.properties) {
				string propertyText = property.ToDisplayString();

				index++;

				g.DrawString(property.AccessSymbol, this.style.BoldFont, Brushes.Black,
					new PointF(left + accessOffset, y + rowHeight / 2.0f - 1.0f), this.centerFormat);

				// Flags come back in the order of the keywords passed, so [0] is static and [1] is
				// abstract. Abstract rows use the italic font and static rows get an underline; a
				// row can have both.
				List<Boolean> propertyFlags = property.MatchModifiers(new List<string>() {
					this.modifierRules.StaticKeyword, this.modifierRules.AbstractKeyword
				});

				string propertyShown = "";
				if (propertyFlags[1] == true) {
					propertyShown = GraphicsHelpers.TextMeasurer.TruncateToWidth(g, propertyText, this.style.ItalicFont, width - textOffset, this.scale);

					g.DrawString(propertyShown, this.style.ItalicFont, Brushes.Black,
						new PointF((Single)(left + textOffset), y), this.nearFormat);
				} else {
					propertyShown = GraphicsHelpers.TextMeasurer.TruncateToWidth(g, propertyText, this.style.BoldFont, width - textOffset, this.scale);

					g.DrawString(propertyShown, this.style.BoldFont, Brushes.Black,
						new PointF(left + textOffset, y), this.nearFormat);
				}

				if (propertyFlags[0] == true) {
					System.Drawing.SizeF propertySize = GraphicsHelpers.TextMeasurer.MeasureSize(g, propertyShown, this.style.BoldFont);

					g.DrawLine(underlinePen, left + textOffset, y + propertySize.Height - underlineOffset,
						left + textOffset + propertySize.Width, y + propertySize.Height - underlineOffset);
				}

				if (index == this.selectedPropertyIndex) {
					RectangleF propertySelection = new RectangleF((Single)(left + selectionOffset),
						(Single)y, selectionWidth, this.style.GetRowHeight());

					g.DrawRectangle(this.style.DashedBlackPen, new Rectangle((Int32)propertySelection.X,
						(Int32)propertySelection.Y - 1, (Int32)propertySelection.Width - 2, (Int32)propertySelection.Height));
				}

				y += this.style.GetRowHeight() * this.resolutionScale;
			}

			// 3. メソッドを走査して表示する
			index = -1;
			// Method rows follow the property rows directly, with no divider or gap between them.
			foreach (Model.MethodSignature method in this.methods) {
				string methodText = method.BuildCallSignature();

				index++;

				g.DrawString(method.AccessSymbol, this.style.BoldFont, Brushes.Black,
					new PointF(left + accessOffset, y + rowHeight / 2.0f - 1.0f), this.centerFormat);

				List<Boolean> methodFlags = method.MatchModifiers(new List<string>() {
					this.modifierRules.StaticKeyword, this.modifierRules.AbstractKeyword
				});

				string methodShown = "";
				// Same rule as for properties: [1] abstract gives italic text and [0] static gives
				// an underline.
				if (methodFlags[1] == true) {
					methodShown = GraphicsHelpers.TextMeasurer.TruncateToWidth(g, methodText, this.style.ItalicFont, width - textOffset, this.scale);

					g.DrawString(methodShown, this.style.ItalicFont, Brushes.Black,
						new PointF((Single)(left + textOffset), y), this.nearFormat);
				} else {
					methodShown = GraphicsHelpers.TextMeasurer.TruncateToWidth(g, methodText, this.style.BoldFont, width - textOffset, this.scale);

					g.DrawString(methodShown, this.style.BoldFont, Brushes.Black,
						new PointF((Single)(left + textOffset), y), this.nearFormat);
				}

				if (methodFlags[0] == true) {
					System.Drawing.SizeF methodSize = GraphicsHelpers.TextMeasurer.MeasureSize(g, methodShown, this.style.BoldFont);

					g.DrawLine(underlinePen, left + textOffset, y + methodSize.Height - underlineOffset,
						left + textOffset + methodSize.Width, y + methodSize.Height - underlineOffset);
				}

				if (index == this.selectedMethodIndex) {
					RectangleF methodSelection = new RectangleF((Single)(left + selectionOffset),
						(Single)y, selectionWidth, this.style.GetRowHeight());

					g.DrawRectangle(this.style.DashedBlackPen, new Rectangle((Int32)methodSelection.X,
						(Int32)methodSelection.Y - 1, (Int32)methodSelection.Width - 2, (Int32)methodSelection.Height));
				}

				y += this.style.GetRowHeight() * this.resolutionScale;
			}

			if (underlinePen != null) {
				underlinePen.Dispose();
				underlinePen = null;
			}
		}

		/// <summary>
		/// Classifies a point against the stored box, using baseRight and baseBottom as width and
		/// height. It returns Vertical for the title band, Both for the body below it, and
		/// Horizontal for anything outside. The title height is scaled by zoom here, not by
		/// resolutionScale. All bounds are inclusive, and a y exactly on the title's lower edge is
		/// tested first, so it returns Vertical.
		/// </summary>
		public Rendering.DiagramEnums.Orientation2 HitTest(Int32 x, Int32 y, Double zoom) {
			Double titleHeight = this.style.GetGridStep() * zoom;

			if ((this.baseLeft <= x) && (x <= this.baseLeft + this.baseRight)) {
				if ((this.baseTop <= y) && (y <= this.baseTop + titleHeight)) {
					return Rendering.DiagramEnums.Orientation2.Vertical;
				} else if ((this.baseTop + titleHeight <= y) && (y <= this.baseTop + this.baseBottom)) {
					return Rendering.DiagramEnums.Orientation2.Both;
				} else {
					return Rendering.DiagramEnums.Orientation2.Horizontal;
				}
			} else {
				return Rendering.DiagramEnums.Orientation2.Horizontal;
			}
		}

		/// <summary>
		/// Maps a y coordinate to one row, measured from the top passed in, by walking the bands
		/// DrawBody lays out. Example: with top 0, grid step 20, row height 15 and both scales 1,
		/// two members occupy 25 to 40 and 40 to 55, so y = 30 selects member 0; the first property
		/// then ends at 55 + 10 + 15 = 80.
		/// </summary>
		public void SelectAt(Graphics g, Single top, Int32 y) {
			Double titleHeight = this.style.GetGridStep() * this.resolutionScale;	// クラス名部分の高さ
			Single rowBottom = (Single)(top + titleHeight);

			int memberIndex = -1;
			int propertyIndex = -1;
			int methodIndex = -1;

			// All three indexes are cleared first. A click on the title or below the last row
			// therefore leaves nothing selected, and at most one index is set on return.
			this.selectedMemberIndex = -1;
			this.selectedPropertyIndex = -1;
			this.selectedMethodIndex = -1;

			if (y < rowBottom) {
				return;
			}

			rowBottom = rowBottom + 5.0f * this.scale * this.resolutionScale;

			foreach (Model.MemberEntry member in this.members) {
				memberIndex++;

				rowBottom += this.style.GetRowHeight() * this.resolutionScale;
				if (y < rowBottom) {
					this.selectedMemberIndex = memberIndex;
					return;
				}
			}

			// The two 5-unit steps match the gap, divider and gap that DrawBody places between
			// members and properties. Only band bottoms are compared, so a y inside this gap
			// selects the first property.
			rowBottom = rowBottom + 5.0f * this.scale * this.resolutionScale;
			rowBottom = rowBottom + 5.0f * this.scale * this.resolutionScale;

			foreach (Model.PropertyModel property in this.properties) {
				propertyIndex++;

				rowBottom += this.style.GetRowHeight() * this.resolutionScale;
				if (y < rowBottom) {
					this.selectedPropertyIndex = propertyIndex;
					return;
				}
			}

			// No gap is added before the methods, matching DrawBody.
			foreach (Model.MethodSignature method in this.methods) {
				methodIndex++;

				rowBottom += this.style.GetRowHeight() * this.resolutionScale;
				if (y < rowBottom) {
					this.selectedMethodIndex = methodIndex;
					return;
				}
			}
		}

		/// <summary>
		/// Returns the selected row's band and text, or null when no index is set. Top and Bottom
		/// hold the row's band, and Order its index in its own list. Kind tells which
		/// list it came from: Bold for members, Dashed for properties, Hidden for methods. Bands
		/// here are measured from baseTop, while SelectAt takes top from its caller.
		/// </summary>
		public Rendering.DiagramItem GetSelectedItem() {
			// The band walk repeats SelectAt's, but it starts from baseTop instead of a top passed
			// in.
			Double titleHeight = this.style.GetGridStep() * this.resolutionScale;	// クラス名部分の高さ
			Single rowBottom = (Single)(this.baseTop + titleHeight);

			int memberIndex = -1;
			int propertyIndex = -1;
			int methodIndex = -1;

			rowBottom = rowBottom + 5.0f * this.scale * this.resolutionScale;

			foreach (Model.MemberEntry member in this.members) {
				memberIndex++;

				rowBottom += this.style.GetRowHeight() * this.resolutionScale;
				if (this.selectedMemberIndex == memberIndex) {
					Rendering.DiagramItem memberItem = new Rendering.DiagramItem();
					// Top is the band bottom minus one row height, so each item covers exactly one
					// row band.
					memberItem.Top = rowBottom - (this.style.GetRowHeight() * this.resolutionScale);
					memberItem.Bottom = rowBottom;
					memberItem.Kind = Rendering.DiagramItem.ItemKind.Bold;
					memberItem.Text = member.ToDeclaration();
					memberItem.Order = this.selectedMemberIndex;

					return memberItem;
				}
			}

			rowBottom = rowBottom + 5.0f * this.scale * this.resolutionScale;
			rowBottom = rowBottom + 5.0f * this.scale * this.resolutionScale;

			foreach (Model.PropertyModel property in this.properties) {
				propertyIndex++;

				rowBottom += this.style.GetRowHeight() * this.resolutionScale;
				if (this.selectedPropertyIndex == propertyIndex) {
					Rendering.DiagramItem propertyItem = new Rendering.DiagramItem();
					propertyItem.Top = rowBottom - (this.style.GetRowHeight() * this.resolutionScale);
					propertyItem.Bottom = rowBottom;
					propertyItem.Kind = Rendering.DiagramItem.ItemKind.Dashed;
					propertyItem.Text = property.BuildDeclaration();
					propertyItem.Order = this.selectedPropertyIndex;

					return propertyItem;
				}
			}

			// メソッドを走査する
			foreach (Model.MethodSignature method in this.methods) {
				methodIndex++;

				rowBottom += this.style.GetRowHeight() * this.resolutionScale;
				if (this.selectedMethodIndex == methodIndex) {
					Rendering.DiagramItem methodItem = new Rendering.DiagramItem();
					methodItem.Top = rowBottom - (this.style.GetRowHeight() * this.resolutionScale);
					methodItem.Bottom = rowBottom;
					methodItem.Kind = Rendering.DiagramItem.ItemKind.Hidden;
					methodItem.Text = method.BuildSignature();
					methodItem.Order = this.selectedMethodIndex;

					return methodItem;
				}
			}

			// Also reached when a selected index lies past the end of its list.
			return null;
		}

		/// <summary>
		/// Child 0 must be the name element. The row loop starts at child 9 and dispatches on
		/// element names, so rows of the three kinds may come in any order and unknown elements are
		/// skipped. In the layout WriteXml produces, child 9 is BackColor, which matches no row
		/// name. Only the name and the rows are read here, and rows are appended to the existing
		/// lists.
		/// </summary>
		public void ReadXml(XmlNode node) {
			this.className = node.ChildNodes[0].InnerText;

			for (Int32 count = node.ChildNodes.Count, i = 9; i < count; i++) {
				string name = node.ChildNodes[i].Name;

				if (name == "MemberData") {
					Model.MemberEntry member = new Model.MemberEntry();
					member.ReadXml(node.ChildNodes[i]);
					this.members.Add(member);
				} else if (name == "PropertyData") {
					Model.PropertyModel property = new Model.PropertyModel();
					property.ReadXml(node.ChildNodes[i]);
					this.properties.Add(property);
				} else if (name == "MethodData") {
					Model.MethodSignature method = new Model.MethodSignature();
					method.ReadXml(node.ChildNodes[i]);
					this.methods.Add(method);
				}
			}
		}

		/// <summary>
		/// 要素情報をXMLファイルに出力する。
		/// </summary>
		public override void WriteXml(XmlTextWriter writer) {
			//--------------------------------------
			// クラス情報を書きます。
			//--------------------------------------
			this.scaledLeft = this.baseLeft / this.scale;
			// Coordinates are divided by scale so the file holds unscaled values. Example:
			// baseLeft 150 at scale 1.5 is written as 100. The element order matters, because
			// ReadXml reads the name by position and starts row parsing at a fixed child index.
			this.scaledTop = this.baseTop / this.scale;
			this.scaledRight = this.baseRight / this.scale;
			this.scaledBottom = this.baseBottom / this.scale;

			writer.WriteStartElement("ClassInfo");

			writer.WriteStartElement("Name");
			writer.WriteString(this.className);
			writer.WriteEndElement();

			writer.WriteStartElement("Left");
			// The invariant culture keeps '.' as the decimal separator whatever the locale.
			writer.WriteString(this.scaledLeft.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			writer.WriteStartElement("Top");
			writer.WriteString(this.scaledTop.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			writer.WriteStartElement("Width");
			writer.WriteString(this.scaledRight.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			writer.WriteStartElement("Height");
			writer.WriteString(this.scaledBottom.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			writer.WriteStartElement("SelectedMode");
			writer.WriteString(this.selectedMode.ToString());
			writer.WriteEndElement();

			// 列表示設定
			writer.WriteStartElement("MemberColLen");
			writer.WriteString(this.memberColumnLength.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("PropertyColLen");
			writer.WriteString(this.propertyColumnLength.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("MethodColLen");
			writer.WriteString(this.methodColumnLength.ToString());
			writer.WriteEndElement();

			// 背景色設定
			writer.WriteStartElement("BackColor");

			// The background color is written as three decimal components, "R,G,B", without alpha.
			writer.WriteString(this.fillColor.R.ToString() + "," + this.fillColor.G.ToString()
				+ "," + this.fillColor.B);

			writer.WriteEndElement();

			// Rows follow the fixed elements, grouped by kind: members, then properties, then
			// methods, each row writing its own element.
			foreach (Model.MemberEntry member in this.members) {
				member.WriteXml(writer);
			}

			foreach (Model.PropertyModel property in this.properties) {
				property.WriteXml(writer);
			}

			foreach (Model.MethodSignature method in this.methods) {
				method.WriteXml(writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// The copy is built with the given settings and gets three new lists filled with each
		/// row's Clone result, so reordering or replacing rows in one box leaves the other's lists
		/// unchanged. ElementKind is set to Yes on the copy, and the controller is copied through
		/// CreateCopy with the same settings.
		/// </summary>
		public object Duplicate(Rendering.RenderSettings settings) {
			BoxShape copy = new BoxShape(this.baseLeft, this.baseTop, this.baseRight, this.baseBottom, this.scale, settings);

			copy.ClassName = this.className;
			copy.ElementKind = Preferences.Modes.Flag.Yes;
			copy.FillColor = this.fillColor;

			List<Model.MemberEntry> memberCopies = new List<Model.MemberEntry>();
			List<Model.PropertyModel> propertyCopies = new List<Model.PropertyModel>();
			List<Model.MethodSignature> methodCopies = new List<Model.MethodSignature>();

			Model.MemberEntry memberCopy = null;
			foreach (Model.MemberEntry member in this.members) {
				memberCopy = (Model.MemberEntry)member.Clone();
				memberCopies.Add(memberCopy);
			}
			copy.Members = memberCopies;

			Model.PropertyModel propertyCopy = null;
			foreach (Model.PropertyModel property in this.properties) {
				propertyCopy = (Model.PropertyModel)property.Clone();
				propertyCopies.Add(propertyCopy);
			}
			copy.Properties = propertyCopies;

			Model.MethodSignature methodCopy = null;
			foreach (Model.MethodSignature method in this.methods) {
				methodCopy = (Model.MethodSignature)method.Clone();
				methodCopies.Add(methodCopy);
			}
			copy.Methods = methodCopies;

			copy.CanResizeWidth = this.canResizeWidth;
			copy.CanResizeHeight = this.canResizeHeight;

			copy.Controller = this.Controller.CreateCopy(settings);

			return copy;
		}

		/// <summary>
		/// Parses a line typed for the selected row with the parser for that row's kind and puts
		/// the result into the row. Returns false, changing nothing, when the line does not parse.
		/// </summary>
		public bool IsValidInput(string text) {
			// Members are checked first, then properties, then methods. The row is replaced by a
			// newly parsed object, not edited in place, and with no selection the method returns
			// false.
			if (this.selectedMemberIndex != -1) {
				Model.MemberEntry member = new CodeParsing.MemberParser().ParseField(text);
				if (member == null) {
					return false;
				}
				this.members[this.selectedMemberIndex] = member;
			} else if (this.selectedPropertyIndex != -1) {
				Model.PropertyModel property = new CodeParsing.DeclarationParser().ParseProperty(text);
				if (property == null) {
					return false;
				}
				this.properties[this.selectedPropertyIndex] = property;
			} else if (this.selectedMethodIndex != -1) {
				Model.MethodSignature method = new CodeParsing.SignatureParser().Parse(text);
				if (method == null) {
					return false;
				}
				this.methods[this.selectedMethodIndex] = method;
			} else {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only the bounds, scale and settings carry over. The editor starts with the default name
		/// "NewClass", empty lists and no selection.
		/// </summary>
		public override object CreateEditor(Rendering.RenderSettings settings) {
			BoxShape editor = new BoxShape(this.baseLeft, this.baseTop, this.baseRight, this.baseBottom, this.scale, settings);

			return editor;
		}

		/// <summary>
		/// Clears the selection only; the rows are kept.
		/// </summary>
		public override void Refresh() {
			this.selectedMemberIndex = -1;
			this.selectedPropertyIndex = -1;
			this.selectedMethodIndex = -1;
		}

		/// <summary>
		/// Swaps the selected row with the one above it in its own list and moves the index with
		/// it, so the same row stays selected. Index 0 and -1 both fail 0 &lt; index, so the top
		/// row or no selection does nothing, and a row never crosses into another list.
		/// </summary>
		public void MoveUp() {
			if (0 < this.selectedMemberIndex) {
				Model.MemberEntry swap = this.members[this.selectedMemberIndex];
				this.members[this.selectedMemberIndex] = this.members[this.selectedMemberIndex - 1];
				this.members[this.selectedMemberIndex - 1] = swap;

				this.selectedMemberIndex--;
			} else if (0 < this.selectedPropertyIndex) {
				Model.PropertyModel swap = this.properties[this.selectedPropertyIndex];
				this.properties[this.selectedPropertyIndex] = this.properties[this.selectedPropertyIndex - 1];
				this.properties[this.selectedPropertyIndex - 1] = swap;

				this.selectedPropertyIndex--;
			} else if (0 < this.selectedMethodIndex) {
				Model.MethodSignature swap = this.methods[this.selectedMethodIndex];
				this.methods[this.selectedMethodIndex] = this.methods[this.selectedMethodIndex - 1];
				this.methods[this.selectedMethodIndex - 1] = swap;

				this.selectedMethodIndex--;
			}
		}

		/// <summary>
		/// Mirror of MoveUp: swaps the selected row with the next one, and does nothing
		/// for the last row of its list.
		/// </summary>
		public void MoveDown() {
			if ((this.selectedMemberIndex != -1) && (this.selectedMemberIndex + 1 < this.members.Count)) {
				Model.MemberEntry swap = this.members[this.selectedMemberIndex];
				this.members[this.selectedMemberIndex] = this.members[this.selectedMemberIndex + 1];
				this.members[this.selectedMemberIndex + 1] = swap;

				this.selectedMemberIndex++;
			} else if ((this.selectedPropertyIndex != -1) && (this.selectedPropertyIndex + 1 < this.properties.Count)) {
				Model.PropertyModel swap = this.properties[this.selectedPropertyIndex];
				this.properties[this.selectedPropertyIndex] = this.properties[this.selectedPropertyIndex + 1];
				this.properties[this.selectedPropertyIndex + 1] = swap;

				this.selectedPropertyIndex++;
			} else if ((this.selectedMethodIndex != -1) && (this.selectedMethodIndex + 1 < this.methods.Count)) {
				Model.MethodSignature swap = this.methods[this.selectedMethodIndex];
				this.methods[this.selectedMethodIndex] = this.methods[this.selectedMethodIndex + 1];
				this.methods[this.selectedMethodIndex + 1] = swap;

				this.selectedMethodIndex++;
			}
		}

		/// <summary>
		/// Up and Down move the selection within the current list without changing any rows. At the
		/// first or last row of a list the key does nothing, so the selection never jumps to
		/// another section, and other keys are ignored.
		/// </summary>
		public void HandleKeyDown(System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Up) {
				if (0 < this.selectedMemberIndex) {
					this.selectedMemberIndex--;
				} else if (0 < this.selectedPropertyIndex) {
					this.selectedPropertyIndex--;
				} else if (0 < this.selectedMethodIndex) {
					this.selectedMethodIndex--;
				}
			} else if (e.KeyCode == Keys.Down) {
				if ((this.selectedMemberIndex != -1) && (this.selectedMemberIndex + 1 < this.members.Count)) {
					this.selectedMemberIndex++;
				} else if ((this.selectedPropertyIndex != -1) && (this.selectedPropertyIndex + 1 < this.properties.Count)) {
					this.selectedPropertyIndex++;
				} else if ((this.selectedMethodIndex != -1) && (this.selectedMethodIndex + 1 < this.methods.Count)) {
					this.selectedMethodIndex++;
				}
			}
		}
	}
}
