<%@ Page Language="C#" Inherits="_Default" %>
<html>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" Text="City" />
<asp:DropDownList ID="dropDownList" runat="server">
<asp:ListItem>Oslo</asp:ListItem>
<asp:ListItem>Rome</asp:ListItem>
<asp:ListItem>Paris</asp:ListItem>
</asp:DropDownList>
<asp:TextBox ID="textBox" runat="server" />
<asp:Button ID="button" runat="server" Text="Update" OnClick="button_Click" />
<asp:GridView ID="gridView" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="City" HeaderText="City" />
<asp:BoundField DataField="ShortMessage" HeaderText="Message" />
</Columns>
</asp:GridView>
</form>
</body>
</html>
