DELETE FROM care.JalraNexVersion;
INSERT INTO care.JalraNexVersion (Version) VALUES ('1.0.0.0');
