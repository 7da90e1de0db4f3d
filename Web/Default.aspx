<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>食堂进销存系统</title></head>
<frameset cols="180,*">
    <frame name="left" src="left.aspx" />
    <frame name="main" src="right.aspx" />
</frameset>
</html>
