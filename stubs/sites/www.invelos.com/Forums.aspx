<!DOCTYPE html>
<html>
<head><title>Forum thread: Common names</title></head>
<body>
<div id="ctl00_cphMain_pnlMessageList">
  <div class="MsgTable">
    <div class="MsgAuthor">Moderator</div>
    <div class="MsgDate">Posted 2023-03-01</div>
    <div class="MsgDiv">The common name threads are conclusive for the names below. Each entry gives
      the name with its birth year, the role, and the variants seen in credits.<br>
      <a class="userlink" href="/Forums.aspx?task=viewprofile&amp;id=11">John Smith (1950)</a> - Actor: Johnny Smith / J. Smith / John A. Smith<br>
      <a class="userlink" href="/Forums.aspx?task=viewprofile&amp;id=12">Mary Ann Jones (1960)</a> - Singer: Mary Jones / M. A. Jones<br>
      <a class="userlink" href="/Forums.aspx?task=viewprofile&amp;id=13">Ian McKay (?)</a> - Writer: Ian Mc Kay / I. McKay<br>
    </div>
  </div>
  <div class="MsgTable">
    <div class="MsgAuthor">Member</div>
    <div class="MsgDiv">Thanks for keeping this list.</div>
  </div>
</div>
</body>
</html>
