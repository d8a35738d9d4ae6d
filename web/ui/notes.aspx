<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_notes" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>我的记事</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>我的记事</h3>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="False" Width="100%" EmptyDataText="暂无记事" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="编号" />
            <asp:BoundField DataField="date" HeaderText="日期" />
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
