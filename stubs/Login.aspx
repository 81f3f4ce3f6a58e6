<%@ Page Language="C#" %>
<%-- Stand-in for the sign-in page of the larger program that these pages belong to: any non-empty name
     signs in through ASP.NET forms authentication; there are no passwords and no user store. --%>
<script runat="server">
    protected void SignIn(object sender, EventArgs e)
    {
        if (UserName.Text.Trim() != "") FormsAuthentication.RedirectFromLoginPage(UserName.Text.Trim(), false);
    }
</script>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Entrar</title></head>
<body>
    <form id="Form1" runat="server">
        Usuário: <asp:TextBox ID="UserName" runat="server" />
        <asp:Button ID="SignInButton" runat="server" Text="Entrar" OnClick="SignIn" />
    </form>
</body>
</html>
