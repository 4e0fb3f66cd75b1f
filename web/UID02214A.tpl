<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8">
<title>{TITLE}</title>
<style>
body { font-family: sans-serif; margin: 1em; }
.XForm td { padding: 2px 8px; }
.Wxf { border-collapse: collapse; margin-top: 1em; }
.Wxf th, .Wxf td { border: 1px solid #bbb; padding: 2px 6px; }
.ZZPointer { background: #ffe9a8; }
.exceptions { color: #b00; }
</style>
</head>
<body>
<form method="post" action="UID02214A.ashx">
<h1>{TITLE}</h1>
<div class="tabs">{TABS}</div>
<div class="toolbar">{TOOLBAR}</div>
<div class="lookup">{LOOKUP}</div>
<ul class="exceptions">{EXCEPTIONS}</ul>
{FORM}
{LIST}
{STATUS}
</form>
</body>
</html>
